/*
 * Tree node for noon reports that adds speed-range items and a report item to the base node. Its
 * typed children and its combined report data are each built on first read and then cached.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
  public class NoonReportNodeViewModel : InfoNodeBaseViewModel
  {
    #region SubNodes

    private List<NoonReportNodeViewModel> _castedSubNodes;

    public List<NoonReportNodeViewModel> CastedSubNodes
    {
      get
      {
        // Built once on first read, so later changes to SubNodes are not reflected.
        return _castedSubNodes ?? (_castedSubNodes = GetCastedSubNodes<NoonReportNodeViewModel>());
      }
    }

    #endregion

    #region NoonReport

    private NoonReportItemViewModel _data;

    public NoonReportItemViewModel Data
    {
      get
      {
        if (_data != null)
          return _data;

        _data = NoonReport;

        // The speed-range items go into a new ObservableCollection and are handed to the report
        // item only on the first read that finds NoonReport set. While NoonReport is null, nothing
        // is cached and the check repeats on the next read.
        if (SpeedRangeItems != null && SpeedRangeItems.Count > 0)
        {
          var collection = new ObservableCollection<SpeedRangeItemViewModel>(SpeedRangeItems);
          _data.SetSpeedRangeItems(collection);
        }
        return _data;
      }
    }

    #endregion

    #region

    public NoonReportNodeViewModel()
    {
    }

    public NoonReportNodeViewModel(int? type = null, string name = null, IList<object> subNodes = null, IList<SpeedRangeItemViewModel> speedRangeItems = null, NoonReportItemViewModel noonReport = null)
      : base(type, name, subNodes)
    {
      SpeedRangeItems = speedRangeItems;
      NoonReport = noonReport;
    }

    #endregion

    #region Properties

    [JsonProperty(PropertyName = "speedRangeItems")]
    public IList<SpeedRangeItemViewModel> SpeedRangeItems { get; set; }

    [JsonProperty(PropertyName = "noonReport")]
    public NoonReportItemViewModel NoonReport { get; set; }

    #endregion

  }
}
