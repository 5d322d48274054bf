/*
 * Keeps a vessel's routes as a sortable list of licensing rows, mirrors them into a base-typed
 * list and a name-filtered view, and loads each row's licensing data through at most five
 * concurrent slots. When the routes sub-model reports a "Routes" change, UpdateRoutes reconciles
 * the rows by route ID on the UI thread, rebuilds the mirror, restarts licensing loads and
 * reapplies the search filter. The selection decides which rows are visible and get their
 * licensing data loaded, and the search text moves the selection to the next matching route. The
 * Activate and Deactivate commands gate loading through _isActive, and logging out deactivates and
 * clears the selection.
 */
using MapControl;
using ZalroVan.AccountManagement;
using ZalroVan.Auxiliary;
using ZalroVan.BL;
using ZalroVan.BL.Routes;
using ZalroVan.UI.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ZalroVan.UI.Models
{
  internal class RoutesViewModel : ViewModelWithColumns
  {
    string _searchTextForRoutesForLicensing = null;
    VesselViewModel _vesselViewModel = null;
    VesselRoutesSubModel _routesSubModel = null;
    IList _selectedRoutesForLicensing = null;
    BindingList<RouteViewModelForLicensing2> _routesForLicensing = null;
    IEnumerable<RouteViewModelForLicensing2> _filteredRoutesForLicensing = null;

    /// <summary>
    /// The pending-work queue in use; replacing or nulling it marks older queues as stale, which
    /// completion callbacks detect by comparing their own queue against this field.
    /// </summary>
    Queue<RouteViewModelForLicensing2> _lastParametersQueue = null;
    /// <summary>
    /// Five loading slots; each holds the row whose licensing data is loading in that slot, or null
    /// when the slot is idle and can be refilled.
    /// </summary>
    readonly RouteViewModelForLicensing2[] _processingElements = new RouteViewModelForLicensing2[5];
    bool _isActive = false;

    public RoutesViewModel(VesselViewModel vesselViewModel)
    {
      _vesselViewModel = vesselViewModel;

      var bindingList = new SortableBindingList<RouteViewModelForLicensing2>();
      // Default order is newest update first; the RoutesForLicensing setter copies this sort key
      // and direction to the base-typed mirror.
      bindingList.SetSorting("UpdatedOn", ListSortDirection.Descending);
      RoutesForLicensing = bindingList;

      BringRouteIntoViewCommand = new DelegateCommand(BringRouteIntoView);
      FindNextRouteForLicensingCommand = new DelegateCommand(FindNextRouteForLicensing);

      ActivationCommand = new DelegateCommand(Activate);
      DeactivationCommand = new DelegateCommand(Deactivate);

      // Uses a weak handler so the AuthenticationManager singleton does not keep this view model
      // alive; OnLogOut removes it again.
      WeakEventManager<AuthenticationManager, EventArgs>.AddHandler(AuthenticationManager.Instance, "LoggingOut", OnLogOut);
    }

    public bool IsExpanded { get; set; }

    public bool IsSelected { get; set; }

    public bool IsInSelection { get; set; }

    public ICommand BringRouteIntoViewCommand { get; private set; }

    public ICommand FindNextRouteForLicensingCommand { get; private set; }

    public ICommand ActivationCommand { get; }

    public ICommand DeactivationCommand { get; }

    public string SearchTextForRoutesForLicensing
    {
      get { return _searchTextForRoutesForLicensing; }
      set
      {
        // The comparison ignores case, so changing only letter case neither refilters nor
        // notifies; two nulls also compare equal.
        if (string.Compare(_searchTextForRoutesForLicensing, value, StringComparison.InvariantCultureIgnoreCase) != 0)
        {
          _searchTextForRoutesForLicensing = value;
          OnSearchTextChanged();

          RaisePropertyChanged("SearchTextForRoutesForLicensing");
        }
      }
    }

    public BindingList<RouteViewModelForLicensing2> RoutesForLicensing
    {
      get
      {
        return _routesForLicensing;
      }
      private set
      {
        _routesForLicensing = value;

        // Assigning null clears the mirror as well, so both lists stay in step.
        if (value == null)
        {
          RoutesForLicensingBase = null;
          return;
        }

        // The mirror is a separate list with the same items and sort; later edits to
        // RoutesForLicensing reach it only when UpdateRoutes rebuilds it.
        var routesBindingList = new SortableBindingList<RouteViewModel>();
        var sortedBindingList = _routesForLicensing as SortableBindingList<RouteViewModelForLicensing2>;
        if (sortedBindingList != null)
        {
          string sortKey;
          ListSortDirection sortDirection;
          sortedBindingList.GetSorting(out sortKey, out sortDirection);
          routesBindingList.SetSorting(sortKey, sortDirection);
        }

        foreach (var routeViewModel in _routesForLicensing)
        {
          routesBindingList.Add(routeViewModel);
        }
        RoutesForLicensingBase = routesBindingList;
      }
    }

    public BindingList<RouteViewModel> RoutesForLicensingBase { get; private set; }

    public IEnumerable<RouteViewModelForLicensing2> FilteredRoutesForLicensing
    {
      get
      {
        return _filteredRoutesForLicensing;
      }
      private set
      {
        if (_filteredRoutesForLicensing != value)
        {
          _filteredRoutesForLicensing = value;
          RaisePropertyChanged("FilteredRoutesForLicensing");
        }
      }
    }

    public IList SelectedRoutesForLicensing
    {
      get
      {
        return _selectedRoutesForLicensing;
      }
      set
      {
        // Reassigning the same list returns early, so handlers are never hooked twice onto the
        // same items.
        if (_selectedRoutesForLicensing == value)
        {
          return;
        }

        // Unhooks the previous rows first, so rows that leave the selection stop raising selection
        // notifications.
        if (_selectedRoutesForLicensing != null)
        {
          foreach (var selectedItem in _selectedRoutesForLicensing)
          {
            var notifyItem = selectedItem as INotifyPropertyChanged;
            if (notifyItem != null)
            {
              notifyItem.PropertyChanged -= OnSelectedRoutePropertyChanged;
            }
          }
        }

        _selectedRoutesForLicensing = value;

        if (_selectedRoutesForLicensing != null)
        {
          foreach (var selectedItem in _selectedRoutesForLicensing)
          {
            var notifyItem = selectedItem as INotifyPropertyChanged;
            if (notifyItem != null)
            {
              notifyItem.PropertyChanged += OnSelectedRoutePropertyChanged;
            }
          }
        }

        RaisePropertyChanged("SelectedRoutesForLicensing");
        OnSelectedRoutesForLicensingChanged();
      }
    }

    void OnSelectedRoutePropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
    {
      if (propertyChangedEventArgs == null || string.IsNullOrWhiteSpace(propertyChangedEventArgs.PropertyName))
      {
        return;
      }

      // Only route model swaps and loaded licensing data re-raise the selection change, so
      // bindings built on the selected rows refresh without reacting to every property.
      if (propertyChangedEventArgs.PropertyName == "RouteModel" || propertyChangedEventArgs.PropertyName == "IsLicensingDataLoaded")
      {
        RaisePropertyChanged("SelectedRoutesForLicensing");
      }
    }

    public void OnSelectedRoutesForLicensingChanged()
    {
      try
      {
        // Collects the selected route IDs; items that are not RouteViewModel or have no Route are
        // ignored.
        var selectedRouteIds = new HashSet<int>();
        if (SelectedRoutesForLicensing != null)
        {
          foreach (var selectedRoute in SelectedRoutesForLicensing)
          {
            var selectedRouteItem = selectedRoute as RouteViewModel;
            if (selectedRouteItem != null)
            {
              if (selectedRouteItem.RouteModel?.Route != null)
              {
                selectedRouteIds.Add(selectedRouteItem.RouteModel.Route.ID);
              }
            }
          }
        }

        // Each row becomes visible exactly when its ID is selected; for example, selecting IDs 3
        // and 7 shows those two rows, hides every other one, and starts a load with no completion
        // callback for each of them that can load. Exceptions are swallowed.
        foreach (var route in RoutesForLicensing.ToList())
        {
          route.IsRouteVisible = route.RouteModel?.Route != null && selectedRouteIds.Contains(route.RouteModel.Route.ID);

          if (route.IsRouteVisible && route.IsCanLoadLicensingData)
          {
            route.UpdateLicensingData(null);
          }
        }
      }
      catch { }
    }

    /// <summary>
    /// Keeps the sub-model it subscribed to, so unsubscribing detaches from that same instance.
    /// Does nothing unless the vessel model and its routes sub-model exist.
    /// </summary>
    public void SubscribeToRoutesChangedEvent()
    {
      if (_vesselViewModel != null && _vesselViewModel.VesselModel != null && _vesselViewModel.VesselModel.VesselRoutesSubModel != null)
      {
        _routesSubModel = _vesselViewModel.VesselModel.VesselRoutesSubModel;
        _routesSubModel.PropertyChanged += OnRoutesSubModelPropertyChanged;
      }
    }

    public void UnsubscribeFromRoutesChangedEvent()
    {
      if (_routesSubModel != null)
      {
        _routesSubModel.PropertyChanged -= OnRoutesSubModelPropertyChanged;
        _routesSubModel = null;
      }
    }

    void OnLogOut(object sender, EventArgs e)
    {
      // Removes itself so it runs once per subscription; passing true to Deactivate also clears
      // the selection.
      WeakEventManager<AuthenticationManager, EventArgs>.RemoveHandler(AuthenticationManager.Instance, "LoggingOut", OnLogOut);

      Deactivate(true);
    }

    void UpdateRouteLicensingData()
    {
      try
      {
        var shipRoutes = RoutesForLicensing != null ? RoutesForLicensing.ToList() : new List<RouteViewModelForLicensing2>();
        // Does nothing while inactive or with no rows, and the current queue stays in place.
        if (shipRoutes.Count <= 0 || !_isActive)
        {
          return;
        }

        // Resets every row and queues all of them in a fresh queue; swapping it in makes callbacks
        // from the previous queue treat their work as stale.
        var tempQueue = new Queue<RouteViewModelForLicensing2>();
        foreach (var route in shipRoutes)
        {
          if (route != null)
          {
            route.ResetLicensingData();
            tempQueue.Enqueue(route);
          }
        }
        _lastParametersQueue = tempQueue;

        // Only idle slots start work here; busy slots move to the new queue when their current
        // item completes. With 12 rows and 2 busy slots, the 3 idle slots each take one row, which
        // leaves 9 queued.
        for (int i = 0; i < _processingElements.Length; ++i)
        {
          if (_processingElements[i] == null)
          {
            UpdateNextItemLicensingData(i, _lastParametersQueue);
          }
        }
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Runs once per slot when filled and again from each item's completion callback, so a slot
    /// works through the queue one item at a time.
    /// </summary>
    void UpdateNextItemLicensingData(int index, Queue<RouteViewModelForLicensing2> queue)
    {
      // A stale queue means the finished row was loaded for an outdated batch, so it is reset,
      // re-queued on the current queue, and the slot continues there. When the current queue is
      // null after deactivation, the row is only reset and the slot is freed below.
      if (queue != _lastParametersQueue)
      {
        var constItem = _processingElements[index];
        if (constItem != null)
        {
          constItem.ResetLicensingData();
          _lastParametersQueue?.Enqueue(constItem);
          queue = _lastParametersQueue;
        }
      }

      // An empty queue or inactive state frees the slot, so a later UpdateRouteLicensingData can
      // refill it.
      if (queue == null || queue.Count <= 0 || !_isActive)
      {
        _processingElements[index] = null;
        return;
      }

      var item = queue.Dequeue();
      // The slot counts as busy until the callback fires; DeactivateInternal relies on this to
      // skip rows that are still loading.
      _processingElements[index] = item;
      item?.UpdateLicensingData(() =>
      {
        UpdateNextItemLicensingData(index, queue);
      });
    }

    /// <summary>
    /// State changes are marshalled to the UI thread; off-thread calls are queued asynchronously
    /// rather than run immediately.
    /// </summary>
    void Activate(object parameter)
    {
      if (!App.Current.CheckAccess())
      {
        App.Current.Dispatcher.BeginInvoke(new Action(() => { ActivateInternal(parameter); }));
        return;
      }

      ActivateInternal(parameter);
    }

    void ActivateInternal(object parameter)
    {
      // A true parameter only re-activates: it is ignored while inactive, and while active it
      // clears the selection and restarts loading. False, null or a non-bool parameter always
      // activates.
      if (parameter is bool && ((bool)parameter) && !_isActive)
      {
        return;
      }

      _isActive = true;
      // Clearing the selection hides every row through OnSelectedRoutesForLicensingChanged.
      SelectedRoutesForLicensing = null;

      UpdateRouteLicensingData();
    }

    void Deactivate(object parameter)
    {
      if (!App.Current.CheckAccess())
      {
        App.Current.Dispatcher.BeginInvoke(new Action(() => { DeactivateInternal(parameter); }));
        return;
      }

      DeactivateInternal(parameter);
    }

    void DeactivateInternal(object parameter)
    {
      if (parameter is bool && ((bool)parameter))
      {
        SelectedRoutesForLicensing = null;
      }

      // Nulling the queue sends in-flight callbacks down the stale path, where they reset their
      // row and free their slot.
      _lastParametersQueue = null;
      _isActive = false;

      // Rows marked as loading that are not held in any slot are reset now; rows held in slots are
      // reset by their own callbacks.
      var itemToCheck = RoutesForLicensing != null ? RoutesForLicensing.ToList() : new List<RouteViewModelForLicensing2>();
      foreach(var shipRoute in itemToCheck)
      {
        if (shipRoute.IsLoadingLicensingData && !_processingElements.Contains(shipRoute) )
        {
          shipRoute.ResetLicensingData();
        }
      }
    }

    /// <summary>
    /// Zooms the map to a route by passing the route's bounding rectangle to the vessel's
    /// ShowLocationRectCommand; it returns quietly when the parameter, the route, the command or
    /// the rectangle is missing.
    /// </summary>
    void BringRouteIntoView(object parameter)
    {
      var route = parameter as RouteViewModel;

      if (route?.RouteModel?.Route == null)
      {
        return;
      }

      var showLocationRectCommand = _vesselViewModel.ShowLocationRectCommand;
      if (showLocationRectCommand == null)
      {
        return;
      }

      var rect = ZalroVan.Auxiliary.RouteUtils.CalculateRouteBounding(route.RouteModel.Route);
      if (rect == null)
      {
        return;
      }

      showLocationRectCommand.Execute(rect);
    }

    void OnRoutesSubModelPropertyChanged(object sender, PropertyChangedEventArgs args)
    {
      try
      {
        // Reacts only to the "Routes" property and marshals to the UI thread, because UpdateRoutes
        // changes bound lists.
        if (string.CompareOrdinal("Routes", args.PropertyName) == 0)
        {
          if (!App.Current.CheckAccess())
          {
            App.Current.Dispatcher.BeginInvoke(new Action(UpdateRoutes));
          }
          else
          {
            UpdateRoutes();
          }
        }
      }
      catch { }
    }

    /// <summary>
    /// Reconciles by ID. If existing rows are {1,2,3} and incoming routes are {2,3,4} with route 3
    /// newer, row 1 is removed, row 3 gets the new model, and row 4 is added highlighted.
    /// </summary>
    void UpdateRoutes()
    {
      try
      {
        // List events stay off during the batch; after reconciliation they are turned back on with
        // one ResetBindings, so the view refreshes once.
        RoutesForLicensing.RaiseListChangedEvents = false;

        var updatedRoutes = _vesselViewModel.VesselModel.VesselRoutesSubModel.Routes;
        if (updatedRoutes == null)
        {
          RoutesForLicensing.Clear();
          return;
        }

        var updatedRouteIDs = new HashSet<int>();
        foreach (var updatedRoute in updatedRoutes)
        {
          if (updatedRoute != null && updatedRoute.Route != null)
          {
            updatedRouteIDs.Add(updatedRoute.Route.ID);
          }
        }

        var updatedRouteDictionary = new Dictionary<int, RouteViewModelForLicensing2>();
        // Walks backwards so that RemoveAt does not shift the indices still to be visited.
        for (var index = RoutesForLicensing.Count - 1; 0 <= index; --index)
        {
          var currentRoute = RoutesForLicensing[index];
          var route = currentRoute.RouteModel != null ? currentRoute.RouteModel.Route : null;
          if (route != null && updatedRouteIDs.Contains(route.ID))
          {
            updatedRouteDictionary.Add(route.ID, currentRoute);
          }
          else
          {
            RoutesForLicensing.RemoveAt(index);
          }
        }

        foreach (var updatedRoute in updatedRoutes)
        {
          if (updatedRoute != null && updatedRoute.Route != null)
          {
            RouteViewModelForLicensing2 existingRoute;
            if (updatedRouteDictionary.TryGetValue(updatedRoute.Route.ID, out existingRoute))
            {
              // Replaces the model only when UpdatedOn changed, so unchanged rows keep their
              // state.
              if (existingRoute.UpdatedOn != updatedRoute.Route.UpdatedOn)
              {
                existingRoute.RouteModel = updatedRoute;
              }
            }
            else
            {
              // A vessel without an Id passes 0.
              var routeLicensing = new RouteViewModelForLicensing2(updatedRoute, _vesselViewModel.VesselModel.Vessel.Id.GetValueOrDefault()) { IsHighlighted = true };

              RoutesForLicensing.Add(routeLicensing);
              updatedRouteDictionary.Add(updatedRoute.Route.ID, routeLicensing);
            }
          }
        }
      }
      catch (Exception) { }

      RoutesForLicensing.RaiseListChangedEvents = true;
      RoutesForLicensing.ResetBindings();

      // Restarts licensing loads for the reconciled set.
      UpdateRouteLicensingData();

      // Rebuilds the base-typed mirror in the same order, again with a single reset notification.
      RoutesForLicensingBase.RaiseListChangedEvents = false;
      RoutesForLicensingBase.Clear();
      foreach (var shipRoute in RoutesForLicensing)
      {
        RoutesForLicensingBase.Add(shipRoute);
      }
      RoutesForLicensingBase.RaiseListChangedEvents = true;
      RoutesForLicensingBase.ResetBindings();

      // Reapplies the filter so that the filtered view and the search selection match the new
      // rows.
      OnSearchTextChanged();
    }

    void OnSearchTextChanged()
    {
      if (RoutesForLicensing == null)
      {
        FilteredRoutesForLicensing = null;
        return;
      }

      var isTextEmpty = string.IsNullOrWhiteSpace(_searchTextForRoutesForLicensing);
      // The result is a lazy query, so it is evaluated when enumerated. A new query object is
      // assigned on each call, so the change is always raised. Search text matches anywhere in the
      // name, ignoring case ("nor" matches "North Loop"); rows without a name drop out, and blank
      // or whitespace text shows all rows.
      FilteredRoutesForLicensing = isTextEmpty
          ? RoutesForLicensing.Select(r => r)
          : RoutesForLicensing.Where(r => r != null && r.RouteModel != null && r.RouteModel.Route != null && !string.IsNullOrEmpty(r.RouteModel.Route.Name) && r.RouteModel.Route.Name.IndexOf(_searchTextForRoutesForLicensing, StringComparison.InvariantCultureIgnoreCase) >= 0);

      FindNextRouteForLicensing(null);
    }

    void FindNextRouteForLicensing(object parameter)
    {
      // Blank search text leaves the current selection unchanged.
      if (string.IsNullOrWhiteSpace(_searchTextForRoutesForLicensing) || FilteredRoutesForLicensing == null)
      {
        return;
      }

      var routes = FilteredRoutesForLicensing.ToList();

      // The search starts from the first selected row; the result replaces the selection with a
      // one-item list, or null when nothing matches.
      var currentRoute = _selectedRoutesForLicensing != null && _selectedRoutesForLicensing.Count > 0 ? _selectedRoutesForLicensing[0] as RouteViewModelForLicensing2 : null;
      var route = SearchHelper<RouteViewModelForLicensing2>.FindNextItemByName(routes, currentRoute, viewModel =>
      {
        if (viewModel == null || viewModel.RouteModel == null || viewModel.RouteModel.Route == null)
        {
          return null;
        }
        return viewModel.RouteModel.Route.Name;
      }, _searchTextForRoutesForLicensing);
      SelectedRoutesForLicensing = route != null ? new List<RouteViewModelForLicensing2> { route } : null;
    }

    /// <summary>
    /// Each column is sized to the wider of its header and a sample value; columns without a sample
    /// use the header alone.
    /// </summary>
    protected override void UpdateColumnsWidth()
    {
      var columnWidth = new int[] { 0, 0, 0, 0 };
      var tuples = new List<Tuple<string, string>>
      {
        Tuple.Create(string.Empty, "Route Name"),
        Tuple.Create("88-WWW-8888", "Update Time"),
        Tuple.Create("150 nm", "Corridor"),
        Tuple.Create(string.Empty, "Status")
      };

      for (int i = 0; i < tuples.Count; i++)
      {
        var item = tuples[i];
        columnWidth[i] = string.IsNullOrEmpty(item.Item1)
                            ? GetStringWidth(item.Item2, true, false)
                            : Math.Max(GetStringWidth(item.Item2, true, false), GetStringWidth(item.Item1, true, false));
      }

      _columnWidth = columnWidth;
    }
  }
}
