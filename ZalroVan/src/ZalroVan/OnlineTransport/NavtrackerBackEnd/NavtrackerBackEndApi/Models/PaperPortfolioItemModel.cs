/*
 * Describes one paper product in a portfolio and adds its correction status to the base item:
 * whether it is up to date, and the date, year, week and number of the last applied correction.
 */
using System;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
  public class PaperPortfolioItemModel : PaperPortfolioItemBaseViewModel
  {
    #region public DateTime? NewEditionDate {get;set;}

    /// <summary>
    /// NewEditionDate and IsNotSynchronized carry no JsonProperty name and are not set by the
    /// constructor, so callers assign them.
    /// </summary>
    public DateTime? NewEditionDate { get; set; }

    #endregion

    #region public bool IsNotSynchronized

    public bool IsNotSynchronized { get; set; }

    #endregion

    public PaperPortfolioItemModel()
    {
    }

    /// <summary>
    /// Every argument is optional; the first six go to the base constructor and the last five set
    /// this class's correction fields.
    /// </summary>
    public PaperPortfolioItemModel(
       string productId = null,
       int? productType = null,
       int? paperProductTypeId = null,
       DateTime? editionDate = null,
       int? initialCorrectionWeek = null,
       int? initialCorrectionYear = null,
       bool? isUpToDate = null,
       DateTime? lastCorrectionAppliedDate = null,
       int? lastAppliedCorrectionYear = null,
       int? lastAppliedCorrectionNumber = null,
       int? lastAppliedCorrectionWeek = null)
      : base(productId, productType, paperProductTypeId, editionDate, initialCorrectionWeek, initialCorrectionYear)
    {
      IsUpToDate = isUpToDate;
      LastCorrectionAppliedDate = lastCorrectionAppliedDate;
      LastAppliedCorrectionYear = lastAppliedCorrectionYear;
      LastAppliedCorrectionNumber = lastAppliedCorrectionNumber;
      LastAppliedCorrectionWeek = lastAppliedCorrectionWeek;
    }


    #region Properties

    /// <summary>
    /// Each of these is nullable, so a field missing from the JSON stays null rather than becoming
    /// false or zero.
    /// </summary>
    [JsonProperty(PropertyName = "isUpToDate")]
    public bool? IsUpToDate { get; set; }

    [JsonProperty(PropertyName = "lastCorrectionAppliedDate")]
    public DateTime? LastCorrectionAppliedDate { get; set; }

    [JsonProperty(PropertyName = "lastAppliedCorrectionYear")]
    public int? LastAppliedCorrectionYear { get; set; }

    [JsonProperty(PropertyName = "lastAppliedCorrectionNumber")]
    public int? LastAppliedCorrectionNumber { get; set; }

    [JsonProperty(PropertyName = "lastAppliedCorrectionWeek")]
    public int? LastAppliedCorrectionWeek { get; set; }

    #endregion
  }
}
