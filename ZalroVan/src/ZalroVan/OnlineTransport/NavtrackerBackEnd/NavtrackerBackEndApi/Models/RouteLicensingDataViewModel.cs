/*
 * Holds the licensing data of one route: corridor width, the product groups the route touches, and
 * products added or excluded by key. One constructor maps a PortalService RouteLicensingData2 into
 * these view models. After InitializeRouteLicensingGroupsInfo wraps each group in a
 * RouteLicensingGroupInfoViewModel, LicensingState reduces the groups' states to one route state,
 * so the initializer must run before the state is first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.PortalService;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
  public class RouteLicensingDataViewModel
  {
    public RouteLicensingDataViewModel(RouteLicensingData2 model)
    {
      // A null model leaves every property null, so LicensingState later reports Unknown.
      if (model == null)
        return;
      var productKeyConverter =
      new Func<ProductKey, ProductKeyViewModel>((x) => new ProductKeyViewModel(x.ProductCode, x.ProductTypeCode, x.ProductGroupCode, x.Edition));

      RouteId = model.RouteId;
      CorridorWidth = model.CorridorWidth;
      AdditionalProducts = model.AdditionalProducts?.Select(productKeyConverter)
        .ToList();
      ExcludedProducts = model.ExcludedProducts?.Select(productKeyConverter)
        .ToList();
      // Groups, their types and their products are rebuilt level by level as view models, and a
      // null list at any level stays null instead of becoming empty.
      GroupInfo = model.GroupInfo?.Select(g => new GroupInfoViewModel(
          g.Attrubutes,
          g.Code,
          g.Types?.Select(t => new TypeInfoViewModel(t.Attrubutes, t.Code, t.Products?.Select(p =>
              new ProductInformationViewModel(p.Attrubutes, p.Code, p.Edition)).ToList()))
            .ToList()))
        .ToList();
    }

    #region Properties
    [JsonProperty(PropertyName = "routeId")]
    public int? RouteId { get; set; }

    [JsonProperty(PropertyName = "corridorWidth")]
    public double? CorridorWidth { get; set; }

    [JsonProperty(PropertyName = "groupInfo")]
    public IList<GroupInfoViewModel> GroupInfo { get; set; }

    [JsonProperty(PropertyName = "excludedProducts")]
    public IList<ProductKeyViewModel> ExcludedProducts { get; set; }

    [JsonProperty(PropertyName = "additionalProducts")]
    public IList<ProductKeyViewModel> AdditionalProducts { get; set; }

    /// <summary>
    /// Null until InitializeRouteLicensingGroupsInfo runs with a non-null GroupInfo.
    /// </summary>
    public List<RouteLicensingGroupInfoViewModel> RouteLicensingGroupsInfo { get; private set; }

    #region LicensingState

    private RouteLicensingStateEnum? _licensingState;
    public RouteLicensingStateEnum LicensingState
    {
      get
      {
        // The first computed state is cached and never recomputed. Reading this before
        // InitializeRouteLicensingGroupsInfo fixes it at Unknown, and initializing again later
        // does not change it.
        if (_licensingState.HasValue)
          return _licensingState.Value;

        // States rank Unknown first, then HasUnlicensedCells, then HasExpiringCells. With group
        // states HasExpiringCells and HasUnlicensedCells the route is HasUnlicensedCells, and an
        // empty group list gives AllCellsLicensed.
        if (RouteLicensingGroupsInfo == null || RouteLicensingGroupsInfo.Any(x => x.State == RouteLicensingStateEnum.Unknown))
        {
          _licensingState = RouteLicensingStateEnum.Unknown;
        }
        else if (RouteLicensingGroupsInfo.Any(x => x.State == RouteLicensingStateEnum.HasUnlicensedCells))
        {
          _licensingState = RouteLicensingStateEnum.HasUnlicensedCells;
        }
        else if (RouteLicensingGroupsInfo.Any(x => x.State == RouteLicensingStateEnum.HasExpiringCells))
        {
          _licensingState = RouteLicensingStateEnum.HasExpiringCells;
        }
        else
        {
          _licensingState = RouteLicensingStateEnum.AllCellsLicensed;
        }

        return _licensingState.Value;
      }
    }
    #endregion

    #endregion

    #region public void InitializeRouteLicensingGroupsInfo()

    public void InitializeRouteLicensingGroupsInfo()
    {
      if (GroupInfo == null)
        return;
      // A new list replaces any earlier one, with one wrapper per GroupInfo entry in the same
      // order.
      var routeLicensingGroupsInfo = new List<RouteLicensingGroupInfoViewModel>();
      foreach (var giInfo in GroupInfo)
      {
        var routeLicensingGroupInfo = new RouteLicensingGroupInfoViewModel(giInfo);
        routeLicensingGroupsInfo.Add(routeLicensingGroupInfo);
      }
      RouteLicensingGroupsInfo = routeLicensingGroupsInfo;
    }
    #endregion

    #region Constructors
    public RouteLicensingDataViewModel()
    {

    }

    public RouteLicensingDataViewModel(
      int? routeId = null,
      double? corridorWidth = null,
      IList<GroupInfoViewModel> groupInfo = null,
      IList<ProductKeyViewModel> excludedProducts = null,
      IList<ProductKeyViewModel> additionalProducts = null)
    {
      RouteId = routeId;
      CorridorWidth = corridorWidth;
      GroupInfo = groupInfo;
      ExcludedProducts = excludedProducts;
      AdditionalProducts = additionalProducts;
    }

    #endregion
  }
}
