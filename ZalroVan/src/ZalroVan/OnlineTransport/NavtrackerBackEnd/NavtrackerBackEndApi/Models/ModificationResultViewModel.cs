/*
 * Wraps the raw result string of a modification call and exposes it as a ModificationResultEnum.
 */
using System;
using Newtonsoft.Json;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
  public class ModificationResultViewModel
  {
    #region Properties

    [JsonProperty(PropertyName = "result")]
    public string Result { get; set; }

    /// <summary>
    /// Enum.TryParse is case-sensitive here; a null or unmatched string yields NotSet, while a
    /// numeric string parses to that number.
    /// </summary>
    public ModificationResultEnum ModificationResult =>
      Enum.TryParse(Result, out ModificationResultEnum modificationResult)
        ? modificationResult
        : ModificationResultEnum.NotSet;

    #endregion

    public ModificationResultViewModel()
    {
    }

    public ModificationResultViewModel(string result = null)
    {
      Result = result;
    }
  }
}
