/*
 * Backs a dialog where the user picks product groups and product statuses. The constructor stores
 * the completion command and the available groups, then builds one "All" container of groups and
 * one "All" container of statuses, subscribing to both so that IsSomethingSelected is recomputed
 * whenever their visibility changes. Confirm gathers every visible group and status from visible
 * containers into SelectedGroups and SelectedStatuses, then runs the completion command with true.
 * Cancel runs it with false and leaves the selections untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The model for the product groups selection/filtering dialog.
    /// </summary>
    internal class ProductGroupsSelectionViewModel : INotifyPropertyChanged
    {
        #region fields

        /// <summary>
        /// Receives a bool telling whether the dialog was confirmed; it may be null, in which case
        /// finishing the dialog does nothing.
        /// </summary>
        private readonly ICommand _completeActionCommand;
        /// <summary>
        /// If this is null or empty, Initialize returns early and both container lists stay null,
        /// so IsSomethingSelected stays false and Confirm returns without doing anything.
        /// </summary>
        private readonly GroupInfoViewModel[] _availableGroups;
        private bool _isSomethingSelected;
        private List<ProductGroupsForSelectionContainer> _containerList;
        private List<ProductStatusesForSelectionContainer> _statusesContainerList;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the model.
        /// </summary>
        /// <param name="completeActionCommand">The command to execute when selection done.</param>
        /// <param name="availableGroups">The groups available for selection.</param>
        public ProductGroupsSelectionViewModel(ICommand completeActionCommand, GroupInfoViewModel[] availableGroups)
        {
            // Both fields must be set before Initialize, because Initialize reads
            // _availableGroups.
            this._completeActionCommand = completeActionCommand;
            this._availableGroups = availableGroups;

            // Initialize the properties for this model
            Initialize();

            // Initialize the commands for this model:
            this.ConfirmCommand = new DelegateCommand(Confirm);
            this.CancelCommand = new DelegateCommand(Cancel);
        }

        #endregion

        #region Commands

        public ICommand ConfirmCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        #endregion

        #region Public Properties

        public List<ProductGroupsForSelectionContainer> ContainerList
        {
            get { return this._containerList; }
            private set
            {
                // This compares references, so assigning the same list instance raises no
                // notification.
                if (this._containerList == value)
                {
                    return;
                }
                this._containerList = value;
                this.RaisePropertyChanged();
            }
        }

        public List<ProductStatusesForSelectionContainer> StatusesContainerList
        {
            get { return this._statusesContainerList; }
            private set
            {
                if (this._statusesContainerList == value)
                {
                    return;
                }
                this._statusesContainerList = value;
                this.RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True only when both container lists exist and each has at least one container whose
        /// IsVisible is true or null.
        /// </summary>
        public bool IsSomethingSelected
        {
            get { return this._isSomethingSelected; }
            private set
            {
                if (this._isSomethingSelected == value)
                {
                    return;
                }
                this._isSomethingSelected = value;
                this.RaisePropertyChanged();
            }
        }

        #endregion

        #region Primary Properties

        /// <summary>
        /// Stays null until Confirm succeeds, and Cancel never sets it.
        /// </summary>
        public List<GroupInfoViewModel> SelectedGroups { get; private set; }

        /// <summary>
        /// Like SelectedGroups, this is only filled by a successful Confirm.
        /// </summary>
        public ProductStatusEnum[] SelectedStatuses { get; private set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Override the RaisePropertyChanged with visibility control to reduce the dependencies
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Initialize the groups available for selection.
        /// </summary>
        private void Initialize()
        {
            // With no input groups, no containers are built, not even the status container.
            if (this._availableGroups == null || this._availableGroups.Length == 0)
            {
                return;
            }

            var productGroupsForSelection = new List<ProductGroupForSelection>();

            foreach (var info in this._availableGroups)
            {
                // Entries with a null item, an empty code or name, or no types are dropped, so a
                // group whose Types list is empty never appears in the dialog.
                if (info == null)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(info.GroupCode))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(info.Name))
                {
                    continue;
                }
                if (info.Types == null || info.Types.Count <= 0)
                {
                    continue;
                }

                productGroupsForSelection.Add(new ProductGroupForSelection(info));
            }

            // The same name is used for both the group container and the status container.
            const string containerName = "All";
            // The group container starts visible, so all valid groups count as chosen by default.
            var productGroupsForSelectionContainer = new ProductGroupsForSelectionContainer(containerName, productGroupsForSelection) 
            {
                IsVisible = true
            };
            // Only the containers are subscribed; a change on an individual group reaches this
            // model only if the container raises its own IsVisible change.
            productGroupsForSelectionContainer.PropertyChanged += this.OnContainerPropertyChanged;
            this.ContainerList = new List<ProductGroupsForSelectionContainer> { productGroupsForSelectionContainer };

            // Valid starts visible, and Cancelled keeps whatever IsVisible its constructor gives
            // it.
            var statuses = new List<ProductStatusForSelection>
            {
                new ProductStatusForSelection(ProductStatusEnum.Valid) {IsVisible = true},
                new ProductStatusForSelection(ProductStatusEnum.Cancelled)
            };

            var statusesForSelectionContainer = new ProductStatusesForSelectionContainer(containerName, statuses);
            statusesForSelectionContainer.PropertyChanged += this.OnContainerPropertyChanged;
            this.StatusesContainerList = new List<ProductStatusesForSelectionContainer> { statusesForSelectionContainer };

            // The setters do not call SetValues, so the initial flag must be computed here once
            // both lists are in place.
            this.SetValues();
        }

        private void OnContainerPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only IsVisible notifications from a GroupVisualState sender trigger a recompute; any
            // other property name is ignored.
            if (!(sender is GroupVisualState) || string.CompareOrdinal(propertyChangedEventArgs.PropertyName, "IsVisible") != 0)
            {
                return;
            }

            this.SetValues();
        }

        private void SetValues()
        {
            // A null IsVisible counts as selected. For example, if the status container reports
            // IsVisible false, the flag becomes false even when the group container is visible.
            this.IsSomethingSelected = this.ContainerList != null &&
                          this.ContainerList.Any(x => x.IsVisible ?? true) &&
                          this.StatusesContainerList != null &&
                          this.StatusesContainerList.Any(x => x.IsVisible ?? true);
        }

        #endregion

        #region Comands execute methods

        private void Confirm(object parameter)
        {
            // This guard matters because the command can still be executed when
            // IsSomethingSelected is false.
            if (!this.IsSomethingSelected)
            {
                return;
            }
            var selectedGroups = new List<GroupInfoViewModel>();
            if (this.ContainerList != null && this.ContainerList.Count > 0)
            {
                foreach (var container in this.ContainerList)
                {
                    // Containers and items with a null IsVisible are treated as chosen, which
                    // matches the rule in SetValues.
                    if (container != null && (container.IsVisible ?? true) && container.ProductGroupsForSelection != null)
                    {
                        foreach (var groupForSelection in container.ProductGroupsForSelection)
                        {
                            if (groupForSelection != null && (groupForSelection.IsVisible ?? true) && groupForSelection.GroupInfo != null)
                            {
                                selectedGroups.Add(groupForSelection.GroupInfo);
                            }
                        }
                    }
                }
            }
            // Each confirm replaces the list with a new instance instead of adding to the previous
            // result.
            this.SelectedGroups = selectedGroups;

            var selectedStatuses = new List<ProductStatusEnum>();
            if (this.StatusesContainerList != null && this.StatusesContainerList.Count > 0)
            {
                foreach (var container in this.StatusesContainerList)
                {
                    if (container != null && (container.IsVisible ?? true) && container.ProductStatusesForSelection != null)
                    {
                        foreach (var statusForSelection in container.ProductStatusesForSelection)
                        {
                            // Statuses need no extra null check on their payload because
                            // ProductStatus is taken directly from the item.
                            if (statusForSelection != null && (statusForSelection.IsVisible ?? true))
                            {
                                selectedStatuses.Add(statusForSelection.ProductStatus);
                            }
                        }
                    }
                }
            }
            // The statuses are handed out as an array, while the groups stay a list.
            this.SelectedStatuses = selectedStatuses.ToArray();

            // The completion command runs only after both selections are stored, so its handler
            // can read them.
            this.CompleteActionExecute(true);
        }

        private void Cancel(object parameter)
        {
            // The previous selections are kept, so after a cancel a caller may still see values
            // from an earlier confirm.
            this.CompleteActionExecute(false);
        }

        private void CompleteActionExecute(bool result)
        {
            // Execute the command and propagate result really
            if (this._completeActionCommand != null)
            {
                // The bool is boxed and passed as the command parameter.
                this._completeActionCommand.Execute(result);
            }
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Raised only through RaisePropertyChanged by the three private setters.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
