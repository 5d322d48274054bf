/*
 * Extends the short subscription-service info with its groups and a report flag, and derives from
 * the groups a cached array of subscription wrappers. The first read of
 * GroupsOfProductsForSubscription runs UpdateValues, which wraps each GroupInfoViewModel in a
 * GroupOfTypesOfProductsForSubscription. Each of those wrappers in turn builds its own type and
 * product wrappers.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
  public class ProductSubscriptionServiceFullInfoViewModel : ProductSubscriptionServiceShortInfoViewModel
  {
    #region Properties

    [JsonProperty(PropertyName = "groupsInfo")]
    public IList<GroupInfoViewModel> GroupsInfo { get; set; }

    [JsonProperty(PropertyName = "isSubscriptionReportAvailable")]
    public bool? IsSubscriptionReportAvailable { get; set; }

    #region GroupsOfProductsForSubscription

    private GroupOfTypesOfProductsForSubscription[] _groupsOfProductsForSubscription;

    public GroupOfTypesOfProductsForSubscription[] GroupsOfProductsForSubscription
    {
      get
      {
        // While GroupsInfo is null, UpdateValues leaves the field null, so the getter returns null
        // and tries again on each read. Once built, the array is kept even if GroupsInfo changes
        // later.
        if (_groupsOfProductsForSubscription != null)
          return _groupsOfProductsForSubscription;

        UpdateValues();
        return _groupsOfProductsForSubscription;
      }
    }
    #endregion

    #endregion

    #region UpdateValues(

    private void UpdateValues()
    {
      if (GroupsInfo == null)
        return;

      var source = new List<GroupOfTypesOfProductsForSubscription>();
      foreach (var groupInfo in GroupsInfo)
      {
        source.Add(new GroupOfTypesOfProductsForSubscription(groupInfo));
      }
      _groupsOfProductsForSubscription = source.ToArray();
    }


    #endregion

    #region Constructors

    public ProductSubscriptionServiceFullInfoViewModel()
    {
    }

    public ProductSubscriptionServiceFullInfoViewModel(int? id = null, string name = null, string additionalInfo = null,
      IList<GroupInfoViewModel> groupsInfo = null, bool? isSubscriptionReportAvailable = null)
      : base(id, name, additionalInfo)
    {
      GroupsInfo = groupsInfo;
      IsSubscriptionReportAvailable = isSubscriptionReportAvailable;
    }

    #endregion
  }
}
