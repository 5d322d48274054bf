/*
 * Holds one page of a paper-product correction as raw bytes, together with its page type, read
 * from JSON.
 */
using System;
using Newtonsoft.Json;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
  public class PaperProductCorrectionFileViewModel
  {
    #region CorrectionPageType

    public CorrectionPageTypeEnum CorrectionPageType
    {
      get
      {
        // A null or unrecognised PageType falls back to Correction rather than failing.
        return Enum.TryParse(PageType, out CorrectionPageTypeEnum corrType)
        ? corrType
        : CorrectionPageTypeEnum.Correction;
      }
    }

    #endregion

    public PaperProductCorrectionFileViewModel()
    {
    }

    public PaperProductCorrectionFileViewModel(string pageType = null, byte[] data = null)
    {
      PageType = pageType;
      Data = data;
    }

    #region Properties

    [JsonProperty(PropertyName = "pageType")]
    public string PageType { get; set; }

    /// <summary>
    /// Json.NET reads and writes a byte array as a base64 string.
    /// </summary>
    [JsonProperty(PropertyName = "data")]
    public byte[] Data { get; set; }

    #endregion
  }
}
