/*
 * Keeps a three-level tree of views (service, action type, action) in step with the notification
 * data held by a NotificationManager, and drives the notifications panel's visibility and loading
 * state. Each time the manager reports a new NotificationInfo, Merge adds views for entries it
 * does not have yet, Clear then drops views whose entries are gone, and UpdateValues refreshes
 * counts and can hide the panel once nothing is left. Visibility is switched on only by the
 * settings handler, while the auto-state handler mirrors its showing flag into IsLoading and locks
 * or unlocks the UI. Reinitialize detaches all three event handlers, after which the tree is no
 * longer updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controllers;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models.Notifications
{
    internal class NotificationsFullInfoViewModel :ViewModelWithColumns
    {
        BindingList<NotificationServiceView> _servicesInfo;

        readonly NotificationManager _notificationManager;

        bool _isLoading;

        /// <summary>
        /// Plain auto-properties such as this one raise no PropertyChanged, so bindings see them
        /// only when they read them again.
        /// </summary>
        public bool  IsExpanded { get; set; }

        bool _isVisible;

        public bool IsSelected { get; set; }
        public bool IsInSelection { get; set; }

        public ICommand GoToItemCommand { get; }

        public ICommand CloseCommand { get; }

        public NotificationsFullInfoViewModel(NotificationManager notificationManager, ICommand closeCommand)
        {
            // The list must exist before Merge runs below, because Merge searches and inserts into
            // it.
            ServicesInfo = new BindingList<NotificationServiceView>();
            _notificationManager = notificationManager;
            // Weak subscriptions keep the manager and the two singletons from holding this view
            // model alive; the matching RemoveHandler calls are in Reinitialize.
            WeakEventManager<NotificationManager, PropertyChangedEventArgs>.AddHandler(_notificationManager, "PropertyChanged", 
                OnNotificationManagerPropertyChanged);
            // The initial build happens after the subscription, so a NotificationInfo change
            // raised after this point triggers another Merge.
            Merge();
            GoToItemCommand = new DelegateCommand(GoToItem);
            CloseCommand = closeCommand;
            WeakEventManager<AutoStatesStorage, PropertyChangedEventArgs>.AddHandler(AutoStatesStorage.Instance, nameof(AutoStatesStorage.PropertyChanged), 
                OnAutoStatesStoragePropertyChanged);
            WeakEventManager<SettingsToolsState, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.SettingsToolsState, nameof(SettingsToolsState.PropertyChanged), 
                OnSettingsToolsStatePropertyChanged);
        }

        public BindingList<NotificationServiceView> ServicesInfo
        {
            get { return _servicesInfo; }
            // Unlike the setters below, this one raises a change even when the same list is
            // assigned again.
            set
            {
                _servicesInfo = value;
                RaisePropertyChanged(nameof(ServicesInfo));
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    RaisePropertyChanged(nameof(IsLoading));
                }                
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                if (_isVisible != value)
                {
                    _isVisible = value;
                    RaisePropertyChanged(nameof(IsVisible));
                }                
            }
        }

        /// <summary>
        /// Only detaches and empties the list; it does not subscribe again, so a later
        /// NotificationInfo change no longer reaches Merge.
        /// </summary>
        public void Reinitialize()
        {
            WeakEventManager<NotificationManager, PropertyChangedEventArgs>.RemoveHandler(_notificationManager, "PropertyChanged",
                OnNotificationManagerPropertyChanged);

            WeakEventManager<AutoStatesStorage, PropertyChangedEventArgs>.RemoveHandler(AutoStatesStorage.Instance, nameof(AutoStatesStorage.PropertyChanged), 
                OnAutoStatesStoragePropertyChanged);

            WeakEventManager<SettingsToolsState, PropertyChangedEventArgs>.RemoveHandler(CurrentConfiguration.Instance.SettingsToolsState, nameof(SettingsToolsState.PropertyChanged), 
                OnSettingsToolsStatePropertyChanged);

            ServicesInfo.Clear();
        }

        protected override void UpdateColumnsWidth()
        {
            // An empty array, so this view model reports no column widths.
            ColumnsWidth = new int[]{};
        }

        void UpdateValues()
        {
            foreach (var service in ServicesInfo)
            {
                service.UpdateCount();
            }

            // This can only turn the panel off: if it is visible but every service's Count is 0
            // (for example after the last notification is completed), IsVisible becomes false. It
            // never turns the panel on here.
            if (IsVisible)
            {
                IsVisible = ServicesInfo != null && ServicesInfo.Any(x => x.Count > 0);
            }
        }

        /// <summary>
        /// Adds only; removal is left to Clear. Lookups match on ServiceId, ActionTypeId and action
        /// Id, so an entry that already has a view is not added twice.
        /// </summary>
        void Merge()
        {
            var notificationsInfo = _notificationManager.NotificationInfo;
            if (notificationsInfo is null)
            {
                // With no data at all every view goes, and Clear and UpdateValues are skipped, so
                // visibility is left as it was.
                ServicesInfo.Clear();
                return;
            }

            foreach(NotificationServiceInfoViewModel serviceInfo in notificationsInfo)
            {
                if(serviceInfo is null || serviceInfo.NotificationActionTypesInfo is null)
                {
                    continue;
                }

                var serviceView = ServicesInfo.FirstOrDefault(x => x.ServiceId == serviceInfo.ServiceId);

                if(serviceView is null)
                {
                    // A new service view is built from the whole serviceInfo, so the type and
                    // action loops below are skipped for it via continue.
                    serviceView = new NotificationServiceView(serviceInfo, _notificationManager);
                    // Position comes from CollectionHelper.InsertSorted with a comparer on
                    // ServiceId; new action types further down are appended with Add instead.
                    CollectionHelper.InsertSorted(ServicesInfo, serviceView, 
                        delegate(NotificationServiceView first, NotificationServiceView second) { return second.ServiceId.CompareTo(first.ServiceId); }
                    );
                    continue;
                }
                
                foreach (NotificationActionTypeInfoViewModel typeInfo in serviceInfo.NotificationActionTypesInfo)
                {
                    if(typeInfo is null || typeInfo.Actions is null)
                    {
                        continue;
                    }

                    var typeView = serviceView.TypesInfo?.FirstOrDefault(x => x.ActionTypeId == typeInfo.ActionTypeId);

                    if(typeView is null)
                    {
                        if(serviceView.TypesInfo != null)
                        {
                            // Likewise a new type view builds its own actions from typeInfo, so
                            // only already known types are walked action by action.
                            serviceView.TypesInfo.Add(new NotificationActionTypeView(typeInfo, _notificationManager));
                        }
                        continue;
                    }

                    foreach(ActionFullInfoViewModel actionFullInfo in typeInfo.Actions)
                    {
                        if(actionFullInfo is null)
                        {
                            continue;
                        }

                        var actionView = typeView.Actions?.FirstOrDefault(x => x.Id == actionFullInfo.Id);

                        if(actionView is null && typeView.Actions != null)
                        {
                            // The factory may return null for an action it cannot map; such
                            // actions are skipped and are not shown.
                            var actionViewNew = ActionInfoViewFactory.GetActionView(actionFullInfo, _notificationManager);
                            if(actionViewNew != null)
                            {
                                CollectionHelper.InsertSorted(typeView.Actions, actionViewNew,
                                    delegate(ActionInfoView first, ActionInfoView second) { return second.Id.CompareTo(first.Id); }
                                );
                            }                            
                        }
                    }
                }
            }

            // Runs after the additions, so a view added in this pass always has a matching entry
            // and is never removed straight away.
            Clear(notificationsInfo);

            UpdateValues();
        }

        /// <summary>
        /// Removals are first gathered into lists and applied only after the walk, because removing
        /// items from ServicesInfo or the child collections while enumerating them would break the
        /// foreach loops.
        /// </summary>
        void Clear(IList<NotificationServiceInfoViewModel> notificationsInfo)
        {
            var servicesInfoForRemove = new List<NotificationServiceView>();
            var typesInfoForRemove = new Dictionary<NotificationServiceView, List<NotificationActionTypeView>>();
            var actionsInfoForRemove = new Dictionary<NotificationActionTypeView, List<ActionInfoView>>();

            foreach(NotificationServiceView serviceView in ServicesInfo)
            {
                NotificationServiceInfoViewModel serviceInfo = notificationsInfo.FirstOrDefault(x => x?.ServiceId == serviceView.ServiceId);

                // A service goes when it is missing from the data or when none of its types has an
                // action. Example: if a service's two types both have empty Actions, the whole
                // service view is removed, even though both types still match.
                if(serviceInfo?.NotificationActionTypesInfo is null || serviceInfo.NotificationActionTypesInfo.All(t => t?.Actions is null || !(t.Actions.Count > 0)))
                {
                    servicesInfoForRemove.Add(serviceView);
                    continue;
                }

                if(serviceInfo.NotificationActionTypesInfo is null)
                {
                    continue;
                }

                List<NotificationActionTypeInfoViewModel> typesInfo = serviceInfo.NotificationActionTypesInfo.ToList();

                if(!typesInfoForRemove.TryGetValue(serviceView, out List<NotificationActionTypeView> types))
                {
                    typesInfoForRemove[serviceView] = types = new List<NotificationActionTypeView>();
                }

                // A type present in the data but with no actions is kept here; only types whose
                // ActionTypeId has vanished are removed.
                foreach(NotificationActionTypeView typeView in serviceView.TypesInfo)
                {
                    NotificationActionTypeInfoViewModel typeInfo = typesInfo.FirstOrDefault(x => x?.ActionTypeId == typeView.ActionTypeId);
                    if(typeInfo is null)
                    {
                        types.Add(typeView);
                        continue;
                    }

                    // When a type's Actions list is null, its existing action views are all kept
                    // rather than cleared.
                    if(typeInfo.Actions is null)
                    {
                        continue;
                    }

                    List<ActionFullInfoViewModel> notifications = typeInfo.Actions.ToList();

                    if(!actionsInfoForRemove.TryGetValue(typeView, out List<ActionInfoView> actions))
                    {
                        actionsInfoForRemove[typeView] = actions = new List<ActionInfoView>();
                    }

                    foreach(ActionInfoView actionView in typeView.Actions)
                    {
                        // Matching is by Id only, so an action whose content changed but whose Id
                        // stayed the same keeps its old view.
                        if (notifications.FirstOrDefault(x => x?.Id == actionView.Id) is null)
                        {
                            actions.Add(actionView);
                        }
                    }
                }
            }

            // Services go first; types and actions of services that are not removed are then
            // trimmed through the views' own removal methods.
            foreach(NotificationServiceView service in servicesInfoForRemove)
            {
                if (ServicesInfo != null && ServicesInfo.Contains(service))
                {
                    ServicesInfo.Remove(service);
                }
            }

            foreach(KeyValuePair<NotificationServiceView, List<NotificationActionTypeView>> serviceTypes in typesInfoForRemove)
            {
                serviceTypes.Key.RemoveActionTypes(serviceTypes.Value);
            }

            foreach(KeyValuePair<NotificationActionTypeView, List<ActionInfoView>> typeActions in actionsInfoForRemove)
            {
                typeActions.Key.RemoveActionViews(typeActions.Value);
            }
        }

        /// <summary>
        /// Only parameters that implement ITransition do anything; their GoToCommand is run with a
        /// null argument, and anything else is ignored.
        /// </summary>
        void GoToItem(object parameter)
        {
            if(parameter is null || !(parameter is ITransition))
            {
                return;
            }

            ICommand command = ((ITransition)parameter).GoToCommand;
            if(command != null)
            {
                command.Execute(null);
            }
        }

        void OnAutoStatesStoragePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName != nameof(AutoStatesStorage.IsShowingAction))
            {
                return;
            }

            // The UI is locked for as long as the auto-state storage reports an action being
            // shown, and unlocked when that flag turns false.
            IsLoading = AutoStatesStorage.Instance.IsShowingAction;
            if(IsLoading)
            {
                UILocker.Instance.LockUI();
            }
            else
            {
                UILocker.Instance.UnlockUI();
            }            
        }

        void OnSettingsToolsStatePropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if(nameof(SettingsToolsState.IsShowNotificationsPanel) != propertyChangedEventArgs.PropertyName)
            {
                return;
            }

            // This is the only path that can make the panel visible; UpdateValues can only hide
            // it.
            IsVisible = CurrentConfiguration.Instance.SettingsToolsState.IsShowNotificationsPanel;
        }

        void OnNotificationManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName != nameof(NotificationManager.NotificationInfo))
            {
                return;
            }

            // Other manager properties are ignored; only a NotificationInfo change leads to a new
            // merge.
            Merge();
        }
    }
}
