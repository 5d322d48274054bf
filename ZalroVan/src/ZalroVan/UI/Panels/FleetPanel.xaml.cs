/*
 * Drives a fleet tree of customer and vessel view models. The constructor builds the
 * FleetViewModel, makes it the DataContext and wires tree events: the root is expanded once, a
 * right click focuses the row under the pointer, the previous selection is cleared, and a
 * double-clicked vessel is sent to SelectVesselCommand. The search box holds the text to find, and
 * its Tag holds the item found last. LoopTreeview walks FleetItems depth-first from that item to
 * the next match and wraps to the top when none follows. GetTreeViewItem climbs the Parent chain
 * so that nested containers are found through their parents.
 */
using MapControl;
using ZalroVan.BL;
using ZalroVan.Configurations;
using ZalroVan.Extensions;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Layers;
using ZalroVan.UI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ZalroVan.UI.Panels
{
    public partial class FleetPanel
    {
        /// <summary>
        /// Created once in the constructor and used as DataContext and by the handlers below; the
        /// search methods read DataContext instead.
        /// </summary>
        private readonly FleetViewModel _fleetViewModel;
        /// <summary>
        /// Cleared after the first CurrentChanged that sees items, so the root node is
        /// auto-expanded only once per panel.
        /// </summary>
        private bool _isNeedToExpandRootElement = true;
        //initialize View Model and use it as DataContext
        public FleetPanel()
        {
            InitializeComponent();

            // Items is reached only after the context changes, so the CurrentChanged handler is
            // attached inside this handler; each DataContext change attaches another one.
            FleetTreeView.DataContextChanged += (sender, args) =>
            {
                var items = FleetTreeView.Items;
                if (items != null)
                {
                    items.CurrentChanged += (o, eventArgs) =>
                    {
                        // ContainerFromIndex returns null while the first row's container is not
                        // yet generated; the flag is cleared anyway, so no later retry happens.
                        if (_isNeedToExpandRootElement && items.Count > 0)
                        {
                            var firstLevelNode = FleetTreeView.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
                            if (firstLevelNode != null)
                            {
                                firstLevelNode.IsExpanded = true;
                            }

                            _isNeedToExpandRootElement = false;
                        }


                        // Only when the first root item is a customer are its selected customers
                        // and vessels looked up, each through the parent chain in GetTreeViewItem.
                        if (_fleetViewModel.FleetItems != null && _fleetViewModel.FleetItems.Count > 0 && _fleetViewModel.FleetItems[0] is FleetCustomerViewModel)
                        {
                            var customers = (FleetViewModel.CustomersInTree(_fleetViewModel.FleetItems[0] as FleetCustomerViewModel)).Where(x => x.IsSelected);
                            foreach (var customer in customers)
                            {
                                GetTreeViewItem(FleetTreeView, customer);
                            }
                            

                            var vessels = (FleetViewModel.VesselsInTree(_fleetViewModel.FleetItems[0] as FleetCustomerViewModel)).Where(x => x.IsSelected);
                            foreach (var vessel in vessels)
                            {
                                GetTreeViewItem(FleetTreeView, vessel);
                            }
                        }
                    };
                }
            };

            _fleetViewModel = new FleetViewModel();
            _fleetViewModel.PropertyChanged += (sender, args) =>
            {
                // Only a replaced FleetItems list matters here, since Searchbox.Tag may still
                // point to an item of the old tree.
                if (args.PropertyName != "FleetItems")
                {
                    return;
                }

                // Queued on the dispatcher rather than run inline. Tag is cleared before Text so
                // the TextChanged handler fired by the empty text finds no old item to deselect
                // and then stops at its length check.
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {
                    Searchbox.Tag = null;
                    Searchbox.Text = string.Empty;
                }));
            };

            DataContext = _fleetViewModel;

            // Moves focus to the row under the pointer on a right click, which otherwise would not
            // change focus.
            FleetTreeView.PreviewMouseRightButtonDown += (sender, args) =>
            {
                var item = VisualUpwardSearch(args.OriginalSource as DependencyObject);
                if (item != null)
                {
                    item.Focus();
                }
            };

            // We need to reset IsSelected property because when we select customer or vessel item then
            // isSelected set to true but parent FleetCustomerViewModel sometimes change and selected item change in wrong way
            // because another FleetViewModel object is appeering.
            // 
            // We don't have TreeViewItem selected item events so we check it with TreeView
            FleetTreeView.SelectedItemChanged += (o, eventArgs) =>
            {
                // Only a real change between two items is handled; the first selection, with
                // OldValue null, leaves nothing to reset.
                if (eventArgs != null && eventArgs.OldValue != null && eventArgs.NewValue != null && eventArgs.OldValue != eventArgs.NewValue)
                {
                    // Exact type checks, so a subclass of either view model would not be reset.
                    var type = eventArgs.OldValue.GetType();
                    if (type == typeof(FleetCustomerViewModel))
                    {
                        ((FleetCustomerViewModel) eventArgs.OldValue).IsSelected = false;
                    }
                    else if (type == typeof(FleetVesselViewModel))
                    {
                        ((FleetVesselViewModel) eventArgs.OldValue).IsSelected = false;
                    }
                }
            };

            this.FleetTreeView.PreviewMouseDoubleClick += (sender, args) =>
                {
                    var item = VisualUpwardSearch(args.OriginalSource as DependencyObject);
                    if(item == null)
                    {
                        return;
                    }

                    // Only vessel rows react; double-clicking a customer row does nothing here.
                    var vessel = item.Header as FleetVesselViewModel;

                    if(vessel == null)
                    {
                        return;
                    }

                    if (_fleetViewModel != null && _fleetViewModel.SelectVesselCommand != null)
                    {
                        // A vessel whose Id is null sends the default value of the Id type.
                        _fleetViewModel.SelectVesselCommand.Execute(vessel.Vessel.Id.GetValueOrDefault());
                    }
                };

            // Also reached from F3 in the search box; the parameter is ignored.
            FindNextElementCommand = new DelegateCommand(FindNextElement);
        }
      

        public ICommand FindNextElementCommand { get; private set; }

        #region .  Search panel  .

        private void OnSearchVesselTextChanged(object sender, TextChangedEventArgs e)
        {
            // Fixed phrases switch map layer flags; the text then still goes through the normal
            // search below.
            if (string.Compare(this.Searchbox.Text, "weather cheats on", StringComparison.OrdinalIgnoreCase) == 0)
            {
                WeatherLayer2.IsShowWindGridValues = true;
            }
            else if (string.Compare(this.Searchbox.Text, "weather cheats off", StringComparison.OrdinalIgnoreCase) == 0)
            {
                WeatherLayer2.IsShowWindGridValues = false;
            }
            else if (string.Compare(this.Searchbox.Text, "German tile restriction off", StringComparison.OrdinalIgnoreCase) == 0 ||
                     string.Compare(this.Searchbox.Text, "German tile restriction on", StringComparison.OrdinalIgnoreCase) == 0)
            {
                try
                {
                    // The cache is copied to a list first so that removing entries does not change
                    // the collection being enumerated; only keys with the given prefix are
                    // removed.
                    var objectCaches = TileImageLoader.Cache?.ToList();
                    if (objectCaches != null)
                    {
                        foreach (var item in objectCaches)
                        {
                            if(string.IsNullOrEmpty(item.Key))
                                continue;

                            if (item.Key.StartsWith("Navionics"))
                                TileImageLoader.Cache.Remove(item.Key, null);
                        }
                    }


                    // Restricted tiles are shown only for the "off" phrase; the "on" phrase sets
                    // false. Any exception from this block is swallowed.
                    NavionicsMapsTileSource.IsShowRestrictedTiles = string.Compare(this.Searchbox.Text, "German tile restriction off", StringComparison.OrdinalIgnoreCase) == 0;
                }
                catch (Exception)
                {
                    
                }
            }

            var vmData = this.DataContext != null && this.DataContext is FleetViewModel ? (FleetViewModel)this.DataContext : null;
            if (vmData != null && vmData.FleetItems != null)
            {
                // Any edit starts a fresh search: the item found before is deselected (a customer
                // is also collapsed) and Tag is cleared, so LoopTreeview begins at the first item.
                object currentBranch = Searchbox.Tag;
                if (currentBranch != null)
                {
                    if (currentBranch.GetType() == typeof (FleetCustomerViewModel))
                    {
                        (currentBranch as FleetCustomerViewModel).IsSelected = false;
                        (currentBranch as FleetCustomerViewModel).IsExpanded = false;
                        Searchbox.Tag = null;
                    }
                    else
                    {
                        (currentBranch as FleetVesselViewModel).IsSelected = false;
                        Searchbox.Tag = null;
                    }
                }

                // Fewer than 3 characters, or only whitespace, leaves the tree with nothing
                // selected by the search.
                if (string.IsNullOrWhiteSpace(Searchbox.Text) || Searchbox.Text.Length < 3)
                    return;

                // _isCurrentItemFound is not reset here; with Tag null, LoopTreeview sets it at
                // the first item anyway.
                _isFoundItem = false;

                LoopTreeview(vmData.FleetItems);
            }
        }

        private void OnSearchVesselTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Enter opens the vessel found last by the search; a found customer is ignored.
            if (Key.Return == e.Key)
            {
                var item = Searchbox.Tag as FleetVesselViewModel;
                if (item != null && _fleetViewModel != null && _fleetViewModel.SelectVesselCommand != null)
                {
                    _fleetViewModel.SelectVesselCommand.Execute(item.Vessel.Id.GetValueOrDefault());
                }
            }
            else if (Key.F3 == e.Key)
            {
                // F3 moves to the next match after the current one.
                if (!string.IsNullOrEmpty(Searchbox.Text))
                    FindNextElement(null);
            }
        }

        private void FindNextElement(object parameter)
        {
            var vmData = this.DataContext != null && this.DataContext is FleetViewModel ? (FleetViewModel)this.DataContext : null;
            if (vmData != null && vmData.FleetItems != null)
            {
                // Both flags are reset so the walk first passes the item held in Tag and then
                // selects the match after it.
                _isFoundItem = false;
                _isCurrentItemFound = false;
                LoopTreeview(vmData.FleetItems);
            }
        }

        /// <summary>
        /// _isFoundItem stops every level of the recursion once a match is selected;
        /// _isCurrentItemFound turns true at the item found last, or at once when there is none,
        /// and only matches after that point count.
        /// </summary>
        private bool _isFoundItem = false;
        private bool _isCurrentItemFound = false;
        /// <summary>
        /// Worked example with root items A (match), B and C (match): with Tag null, A is selected.
        /// On F3, Tag is A, the flag turns on at A, A itself is skipped and C is selected. On F3
        /// again, the flag turns on at C and nothing follows, so the wrap-around block deselects C,
        /// clears Tag and restarts, which selects A.
        /// </summary>
        private void LoopTreeview(List<object> root, int nestingLevel = 0)
        {
            // Read again at each nesting level; it stays the same until a match is stored, after
            // which the walk returns.
            object currentItem = Searchbox.Tag;
            foreach (var item in root)
            {
                if (item != null)
                {
                    if (_isFoundItem)
                    {
                        return;
                    }

                    if (currentItem == item || currentItem == null)
                    {
                        _isCurrentItemFound = true;
                    }
                    FleetCustomerViewModel customer = item as FleetCustomerViewModel;
                    if (customer != null)
                    {
                        // Case-insensitive substring match on the customer name; a customer is
                        // checked before its children, so a parent is found before its vessels.
                        int idx = customer.Name.IndexOf(Searchbox.Text, StringComparison.OrdinalIgnoreCase);
                        if ((idx >= 0) || (customer.Name.Length <= idx))
                        {
                            if (currentItem != item && _isCurrentItemFound)
                            {
                                customer.IsExpanded = true;
                                _isFoundItem = true;
                                Searchbox.Tag = item;
                                GetTreeViewItem(FleetTreeView, item)?.BringIntoView();
                                customer.IsSelected = true;
                            }
                        }
                        // Only VisibleSubItems are searched, so children not in that list are
                        // never found.
                        if (customer.VisibleSubItems.Count > 0)
                        {
                            LoopTreeview(customer.VisibleSubItems, nestingLevel + 1);
                        }
                    }
                    FleetVesselViewModel vessel = item as FleetVesselViewModel;
                    if (vessel != null)
                    {
                        int idx = vessel.Vessel.Name.IndexOf(Searchbox.Text, StringComparison.OrdinalIgnoreCase);
                        // A vessel whose name lacks the text can still match by IMO, but only when
                        // IMO numbers are shown, the vessel has one and the whole text parses to
                        // an equal integer, e.g. text "9123456" against Imo 9123456; otherwise
                        // continue skips to the next item.
                        if (idx < 0 && vessel.Vessel.Name.Length > idx)
                        {
                            if (!CurrentConfiguration.Instance.SettingsToolsState.IsShowImoNumbers)
                                continue;

                            int searchImoNumber;
                            if (!vessel.Vessel.Imo.HasValue || !int.TryParse(this.Searchbox.Text,out searchImoNumber))
                                continue;

                            if (vessel.Vessel.Imo.Value != searchImoNumber)
                                continue;
                        }

                        // A match counts only if it is not the current item and comes after it in
                        // the walk.
                        if (currentItem != item && _isCurrentItemFound)
                        {
                            vessel.IsExpanded = true;
                            _isFoundItem = true;
                            Searchbox.Tag = item;
                            GetTreeViewItem(FleetTreeView, item)?.BringIntoView();
                            vessel.IsSelected = true;
                        }
                    }
                }
            }

            // Wrap-around, done only at the top level: the current item was passed but nothing
            // matched after it, so it is deselected, Tag is cleared and the walk reruns from the
            // start. When nothing matches at all, Tag is null and no rerun happens.
            if (nestingLevel == 0 && currentItem != null && _isCurrentItemFound && !_isFoundItem)
            {
                var customer = currentItem as FleetCustomerViewModel;
                if (customer != null)
                {
                    customer.IsSelected = false;
                }
                else
                {
                    var vessel = currentItem as FleetVesselViewModel;
                    if (vessel != null)
                    {
                        vessel.IsSelected = false;
                    }
                }
                Searchbox.Tag = null;
                LoopTreeview(root);
            }
        }


        /// <summary>
        /// Returns the container of a view model, or null when it is not found; a nested item is
        /// looked up inside its parent's container, which is found by recursing up the Parent chain
        /// to a root item.
        /// </summary>
        private TreeViewItem GetTreeViewItem(TreeView treeView, object model)
        {
            if (model == null)
            {
                return null;
            }

            // A customer with a Parent is nested; one without a Parent is a root item.
            if (model is FleetCustomerViewModel)
            {
                var customer = ((FleetCustomerViewModel)model).Parent;
                if (customer != null)
                {
                    // Find only for the parent first level element
                    var parentTreeItem = GetTreeViewItem(treeView, customer);
                    return parentTreeItem?.GetTreeViewItem(model);
                }
                else
                {
                    return treeView.GetTreeViewItem(model);
                }
            }
            else if (model is FleetVesselViewModel && ((FleetVesselViewModel)model).Parent == null)
            {
                return treeView.GetTreeViewItem(model);
            }
            else if (UserConfigurationManager.Instance.IsNotGroupVessels || UserConfigurationManager.Instance.IsShowFavoriteVessels)
            {
                // The flat list (FleetViewModel.UpdateInternalFleet) holds the vessel under its
                // own root, not under the vessel's Parent.
                return treeView.GetTreeViewItem(model);
            }
            else
            {
                // Find only for the parent first level element
                var parent = ((FleetVesselViewModel)(model)).Parent;
                // A vessel grouped under a customer: the customer's container is found first, then
                // the vessel is looked up inside it.
                var parentTreeItem = GetTreeViewItem(treeView, parent);
                return parentTreeItem?.GetTreeViewItem(model);
            }
        }
        #endregion

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Only customer rows change the menu.
            var source = VisualUpwardSearch(e.OriginalSource as DependencyObject);
            var customer = source.Header as FleetCustomerViewModel;

            if (customer == null)
                return;

            // True when any vessel returned by VesselsInTree for this customer lacks
            // CanViewFinanceInfo.
            var hideForCustomer = !FleetViewModel.VesselsInTree(customer).Select(v => v.Vessel).All(v => v.CanViewFinanceInfo);

            // The fourth menu entry is collapsed for such a customer; only its position in the
            // menu identifies it.
            var item = (e.Source as FrameworkElement).ContextMenu.Items[3] as MenuItem;
            if (item != null && hideForCustomer)
                item.Visibility = System.Windows.Visibility.Collapsed;
        }

        private static TreeViewItem VisualUpwardSearch(DependencyObject source)
        {
            // Climbs visual parents from the clicked element to the nearest enclosing
            // TreeViewItem, returning null when the click was not inside one.
            while (source != null && !(source is TreeViewItem))
            {
                source = VisualTreeHelper.GetParent(source);
            }

            return source as TreeViewItem;
        }
    }
}
