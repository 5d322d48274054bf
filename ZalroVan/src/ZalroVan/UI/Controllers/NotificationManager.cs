/*
 * Keeps a copy of the user's notifications, grouped by service and then by action type, in step
 * with a backend. It polls on a four-minute timer or on demand and asks only for changes since the
 * last server timestamp, then merges those changes into the current tree. Background tasks make
 * the network calls under one lock and hand the results back through the application dispatcher,
 * where merging and acknowledgement updates are applied. Each merge drops services and action
 * types that are no longer enabled in the user's settings. It then raises PropertyChanged and a
 * NotificationChanged event that lists the added and removed service and type ids.
 * Acknowledgements go to the backend a few seconds after the panel is shown, or during a merge
 * that adds only non-popup items while the panel is open.
 */
using ZalroVan.AccountManagement;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace ZalroVan.UI.Controllers
{
    /// <summary>
    /// Exposes NotificationInfo for binding through INotifyPropertyChanged. The rest of its state
    /// lives in private fields, which SetDefaultValues resets whenever notifications are
    /// unavailable or the user logs out.
    /// </summary>
    internal class NotificationManager: INotifyPropertyChanged
    {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The NotificationsChanges argument names only service ids and action type ids, not the
        /// actions themselves. Merge passes the added list first and the removed list second, while
        /// RemoveItem passes only a removed list.
        /// </summary>
        public event EventHandler<NotificationsChanges> NotificationChanged;

        #endregion Events

        #region Public Properties

        /// <summary>
        /// Notification details by services
        /// </summary>
        public IList<NotificationServiceInfoViewModel> NotificationInfo 
        { 
            get { return _notificationInfo; } 
            // The comparison is by reference, so assigning the same list instance raises nothing.
            // Merge and Clear write the backing field directly and raise PropertyChanged
            // themselves once their edits are done.
            set 
            {
                if (_notificationInfo != value)
                {
                    _notificationInfo = value;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion Public Properties

        #region Private Fields

        /// <summary>
        /// Timer for periodically notfication clearance by acknowledge
        /// </summary>
        private readonly DispatcherTimer _acknowledgeNotificationsTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, seconds: 5) };
        /// <summary>
        /// Timer for update notification from backend
        /// </summary>
        private readonly DispatcherTimer _updateTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, minutes: 4, seconds: 0) };
        /// <summary>
        /// Initialization of information about notifications by services 
        /// </summary>
        private readonly object _initializeSyncObject = new object();

        /// <summary>
        /// Last caller update notifications service method
        /// </summary>
        private DateTime _lastCall;
        /// <summary>
        /// Default delay before request to backend
        /// </summary>
        private int _delay = 5000;
        /// <summary>
        /// Notification details by services
        /// </summary>
        private IList<NotificationServiceInfoViewModel> _notificationInfo;
        /// <summary>
        /// List of active notification services and action types
        /// </summary>
        private IList<NotificationServiceInfoViewModel> _activatedServices;

        #endregion Private Fields

        #region Constructors

        public NotificationManager()
        {
            // WeakEventManager keeps the long-lived singleton sources from holding this listener
            // alive. Both timers are DispatcherTimers, so their Tick handlers run on the
            // dispatcher of the thread that creates this object.
            WeakEventManager<AuthenticationManager, EventArgs>.AddHandler(AuthenticationManager.Instance, nameof(AuthenticationManager.LoggingOut), OnLogOut);
            WeakEventManager<SettingsToolsState, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.SettingsToolsState, nameof(SettingsToolsState.PropertyChanged), OnSettingsToolStateChanged);
           
            // Each four-minute tick polls without the initial delay and asks only for changes
            // since _lastCall.
            _updateTimer.Tick += (sender, args) =>
            {
                // update notification on backend
                UpdateNotifications();
            };

            // Stopping first makes this timer one-shot: the acknowledgement runs once, five
            // seconds after the last Start, and runs again only after the panel is shown again.
            _acknowledgeNotificationsTimer.Tick += (sender, args) =>
            {
                // stop timer
                _acknowledgeNotificationsTimer.Stop();
                // Acknowledge notifications
                AcknowledgeNotifications();
            };

            // SetDefaultValues puts every field in its empty state, so Reinitialize either leaves
            // it that way or starts polling from a reset _lastCall.
            SetDefaultValues();
            Reinitialize();
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Update notifications immediately and restart the update timer
        /// </summary>
        public void ImmediateUpdate()
        {
            // Stopping before the update and starting after it means the next periodic poll comes
            // a full four minutes after this one, not on the old schedule. The update itself runs
            // on a background task, so this returns before any data arrives.
            try
            {
                _updateTimer.Stop();

                UpdateNotifications();

                _updateTimer.Start();
            }
            catch (Exception ex)
            {
            }            
        }

        /// <summary>
        /// Remove notification item from notification list
        /// </summary>
        /// <param name="action">Instance of activity</param>
        public void RemoveItem(ActionFullInfoViewModel action)
        {
            // Finds the action's service and action type by id, drops the action from that type's
            // collection and reports the removal. It stops at the first match, so each call
            // removes at most one action.
            try
            {
                if (NotificationInfo == null)
                {
                    return;
                }

                var serviceId = action.ServiceId;
                var actionTypeId = action.ActionTypeId;

                foreach (var serviceInfo in NotificationInfo)
                {
                    if (serviceInfo.ServiceId == serviceId && serviceInfo.NotificationActionTypesInfo != null)
                    {
                        foreach (var typeInfo in serviceInfo.NotificationActionTypesInfo)
                        {
                            if (typeInfo.ActionTypeId == actionTypeId && typeInfo.Actions != null)
                            {
                                // Actions is copied to a list and written back as a new array, so
                                // the old collection object is left unchanged. Bindings learn of
                                // the change only from the two events raised next.
                                var actions = typeInfo.Actions.ToList();

                                // Contains and Remove use the action type's equality. That is
                                // reference equality unless ActionFullInfoViewModel overrides
                                // Equals, so without an override a separately built action with
                                // the same Id does not match.
                                if (actions.Contains(action))
                                {
                                    actions.Remove(action);
    
                                    typeInfo.Actions = actions.ToArray();

                                    RaisePropertyChanged("NotificationInfo");

                                    // The change goes in the second, removed-list position as one
                                    // service holding one action type id, the same shape Merge
                                    // builds for removals. The popup and updated flags are false.
                                    RaiseNotificationChanged(new NotificationsChanges(null, new List<NotificationServiceInfoViewModel>
                                    {
                                        new NotificationServiceInfoViewModel
                                        {
                                            ServiceId = serviceId, 
                                            NotificationActionTypesInfo = new[]
                                            { 
                                                new NotificationActionTypeInfoViewModel
                                                {
                                                    ActionTypeId = actionTypeId
                                                }
                                            } 
                                        }
                                    }, null, false, false));

                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        #endregion Public Methods

        #region Private methods 

        /// <summary>
        /// Initialize and starts timer to update notifications
        /// </summary>
        private void Reinitialize()
        {
            // Polling starts only when notifications are available and the configuration lists at
            // least one enabled service. For example, a configuration whose
            // UserNotificationSettings list is empty goes to SetDefaultValues, which nulls
            // NotificationInfo and stops the update timer.
            var notificationConfiguration = CurrentConfiguration.Instance.SettingsToolsState.NotificationConfigurationInfo;

            if (CurrentConfiguration.Instance.SettingsToolsState.IsNotificationAvailable &&  
                notificationConfiguration != null &&
                notificationConfiguration.UserNotificationSettings != null &&
                notificationConfiguration.UserNotificationSettings.Count > 0)
            {
                // The settings list itself, not a copy, becomes the filter. UpdateNotifications
                // sends it to the backend, Clear prunes against it, and pending results are
                // discarded once this reference changes.
                _activatedServices = notificationConfiguration.UserNotificationSettings;

                // Reset last call time
                _lastCall = DateTime.MinValue;
                
                // The timer starts before the first request, so the first periodic poll is four
                // minutes from now however long that request takes.
                _updateTimer.Start();

                // The delayed request sleeps five seconds while holding the lock. A burst of
                // configuration changes therefore queues requests one behind another, and results
                // for replaced configurations are dropped by the reference check on the
                // dispatcher.
                UpdateNotifications(isNeedDelay: true);
            }
            else
            {
                // Setting NotificationInfo to null here also discards notifications left from a
                // previous configuration.
                SetDefaultValues();
            }
        }

        /// <summary>
        /// Logout event handler
        /// </summary>
        /// <param name="sender">Event author</param>
        /// <param name="e">Event arguments</param>
        private void OnLogOut(object sender, EventArgs e)
        {
            // The handler removes itself, so only the first LoggingOut resets this instance. The
            // settings handler stays attached, so a later configuration change can start polling
            // again through Reinitialize.
            WeakEventManager<AuthenticationManager, EventArgs>.RemoveHandler(AuthenticationManager.Instance, nameof(AuthenticationManager.LoggingOut), OnLogOut);

            SetDefaultValues();
        }

        /// <summary>
        /// Default property values
        /// </summary>
        private void SetDefaultValues()
        {
            //Clear notification
            NotificationInfo = null;
            // stop update service
            _activatedServices = null;
            // update time
            _updateTimer.Stop();
            //last call account service
            _lastCall = DateTime.MinValue;
        }           
        
        /// <summary>
        /// Settings tools state change event handler
        /// </summary>
        /// <param name="sender">Author of event</param>
        /// <param name="e">Event params</param>
        private void OnSettingsToolStateChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only two property names are handled. A new notification configuration reloads the
            // filter and restarts polling, and a panel visibility change rearms the
            // acknowledgement timer; every other name is ignored.
            if (string.CompareOrdinal(nameof(SettingsToolsState.NotificationConfigurationInfo), e.PropertyName) == 0)
            {
                Reinitialize();
            }
            else if (string.CompareOrdinal(nameof(SettingsToolsState.IsShowNotificationsPanel), e.PropertyName) == 0)
            {
                // Stopping on every change restarts the five-second countdown. For example,
                // opening the panel schedules acknowledgement five seconds later. Closing it after
                // three seconds cancels that, and reopening starts a fresh five seconds.
                _acknowledgeNotificationsTimer.Stop();

                if (CurrentConfiguration.Instance.SettingsToolsState.IsShowNotificationsPanel)
                {
                    _acknowledgeNotificationsTimer.Start();
                }
            }
        }

        /// <summary>
        /// Get notifications information 
        /// </summary>
        /// <param name="isNeedDelay">param for delay request to backend</param>
        private void UpdateNotifications(bool isNeedDelay = false)
        {
            // When polling is inactive this returns at once, so timer ticks or ImmediateUpdate
            // calls after SetDefaultValues do nothing.
            if (_activatedServices == null)
            {
                return;
            }

            // The current filter reference is captured so that the dispatcher callback can tell
            // whether Reinitialize or SetDefaultValues replaced it while the request was in
            // flight.
            var service = _activatedServices;

            // The task is created and started explicitly and is not awaited, so the caller returns
            // immediately.
            new Task(() =>
            {
                // The lock makes background requests run one at a time, including the optional
                // sleep. It is released once the result has been queued to the dispatcher, not
                // after Merge has run.
                lock (_initializeSyncObject)
                {
                    try
                    {
                        if (isNeedDelay)
                        {
                            // Delay for protection against starting several network connection
                            Thread.Sleep(_delay);
                        }

                        // Receives the backend's timestamp for this response. It becomes the next
                        // _lastCall only if the result is applied, so a discarded or failed
                        // response leaves the next request asking from the same point.
                        var timestamp = DateTime.MinValue;

                        // Get notifications from backend
                        var latestNotifications = UserConfigurationManager.Instance.GetLatestNotifications(_lastCall, service, out timestamp);

                        // Join with current notification
                        Application.Current.Dispatcher.BeginInvoke(
                            new Action(() =>
                                {
                                    // The result is dropped when the filter was replaced in the
                                    // meantime (compared by reference) or when the backend
                                    // returned null. In both cases _lastCall keeps its value.
                                    if (_activatedServices != service || latestNotifications == null)
                                    {
                                        return;
                                    }

                                    // Merge runs on the dispatcher thread, the same thread where
                                    // acknowledgement results are applied.
                                    Merge(latestNotifications);

                                    // Set after Merge, so the next poll asks only for changes
                                    // newer than this response.
                                    _lastCall = timestamp;
                                }
                            ));
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }).Start();
        }

        /// <summary>
        /// Acknowledge notification details 
        /// </summary>
        private void AcknowledgeNotifications()
        {
            // Builds a request that mirrors NotificationInfo by service and action type but holds
            // only new ActionFullInfoViewModel objects made from the ids of unacknowledged
            // actions. It sends the request on a background task and, on success, marks the
            // matching current actions as acknowledged on the dispatcher.
            var notifications = new List<NotificationServiceInfoViewModel>();

            // With no tree there is nothing to acknowledge and no request is sent.
            if (NotificationInfo == null)
            {
                return;
            }

            foreach (var notificationService in NotificationInfo)
            {
                // Services without action types are skipped, so they never appear in the request.
                if (notificationService.NotificationActionTypesInfo != null && notificationService.NotificationActionTypesInfo.Count > 0)
                {
                    // Request entries are matched by id with null treated as zero, so two current
                    // services with the same id share one entry.
                    var ackedService = notifications.FirstOrDefault(x => x.ServiceId.GetValueOrDefault() == notificationService.ServiceId.GetValueOrDefault());
                    if (ackedService == null)
                    {
                        // Fresh List instances are used so that the nested Add calls below work
                        // whatever collection type the current tree holds.
                        ackedService = new NotificationServiceInfoViewModel {ServiceId = notificationService.ServiceId, NotificationActionTypesInfo = new List<NotificationActionTypeInfoViewModel>()};
                        notifications.Add(ackedService);
                    }

                    foreach (var notificationActionType in notificationService.NotificationActionTypesInfo)
                    {
                        if (notificationActionType.Actions != null && notificationActionType.Actions.Count > 0)
                        {
                            var ackedAction = ackedService.NotificationActionTypesInfo.FirstOrDefault(x => x.ActionTypeId.GetValueOrDefault() == notificationActionType.ActionTypeId.GetValueOrDefault());
                            if (ackedAction == null)
                            {
                                ackedAction = new NotificationActionTypeInfoViewModel { ActionTypeId = notificationActionType.ActionTypeId, Actions = new List<ActionFullInfoViewModel>() };
                                ackedService.NotificationActionTypesInfo.Add(ackedAction);
                            }

                            foreach (var actionInfo in notificationActionType.Actions)
                            {
                                // Only unacknowledged actions are sent. A service or type whose
                                // actions are all acknowledged still appears in the request, with
                                // an empty action list.
                                if (actionInfo.IsAcknowledged == false)
                                {
                                    // Only the id is copied into the request object.
                                    ackedAction.Actions.Add(new ActionFullInfoViewModel(actionInfo.Id));
                                }
                            }
                        }
                    }
                }
            }

            new Task(
                () =>
                {
                    try
                    {
                        // The backend call runs off the UI thread, and its boolean result decides
                        // whether local state is updated.
                        var aknowledged = UserConfigurationManager.Instance.AcknowledgeNotifications(notifications);

                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                // NotificationInfo is checked again because logging out or a
                                // reload can clear it while the request runs. When the result is
                                // false nothing changes locally, so those actions stay
                                // unacknowledged and go out again on the next acknowledgement.
                                if (aknowledged && NotificationInfo != null)
                                {
                                    foreach (var notificationService in notifications)
                                    {
                                        if (notificationService.NotificationActionTypesInfo != null && notificationService.NotificationActionTypesInfo.Count > 0)
                                        {
                                            // The request is walked back against the tree as it is
                                            // now, matching by service and action type id.
                                            var currentServiceInfo =NotificationInfo.FirstOrDefault(x => x.ServiceId.GetValueOrDefault() == notificationService.ServiceId.GetValueOrDefault());
                                            if (currentServiceInfo != null)
                                            {
                                                foreach (var notificationActionType in notificationService.NotificationActionTypesInfo)
                                                {
                                                    if (notificationActionType.Actions != null && notificationActionType.Actions.Count > 0)
                                                    {
                                                        var currentActionInfo = currentServiceInfo.NotificationActionTypesInfo.FirstOrDefault(x => x.ActionTypeId.GetValueOrDefault() == notificationActionType.ActionTypeId.GetValueOrDefault());
                                                        if (currentActionInfo != null)
                                                        {
                                                            foreach (var actionInfo in notificationActionType.Actions)
                                                            {
                                                                // This tests the flag on the request objects built
                                                                // from ids, not on the current actions.
                                                                if (actionInfo.IsAcknowledged == false)
                                                                {
                                                                    // Current actions are found by id, not by reference,
                                                                    // because the request holds separate objects built
                                                                    // only from ids.
                                                                    var aknownledgedId = (int) actionInfo.Id;
                                                                    var currentActivity = currentActionInfo.Actions?.FirstOrDefault(x => x.Id == aknownledgedId);
                                                                    if (currentActivity != null)
                                                                    {
                                                                        // The flag is set through Info on the existing
                                                                        // action object, so the tree keeps its shape. Only
                                                                        // PropertyChanged follows, and acknowledgements
                                                                        // raise no NotificationChanged event.
                                                                        currentActivity.Info.IsAcknowledged = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    RaisePropertyChanged("NotificationInfo");
                                }
                            }));
                    }
                    catch (Exception ex)
                    {
                    }
                }).Start();
        }

        /// <summary>
        /// Merge complex
        /// </summary>
        /// <param name="latestNotifications">The latest notifications info</param>
        private void Merge(IList<NotificationServiceInfoViewModel> latestNotifications)
        {
            // Applies a backend delta in place: new services, types and actions are appended,
            // canceled actions are removed and acknowledged flags are copied, with the ids
            // collected per service. For example, current service 3 has type 10 with actions 1 and
            // 2. A delta with type 10 holding action 2 canceled and new action 4, plus a new type
            // 11 with one action, leaves type 10 with actions 1 and 4 and appends type 11. It
            // reports added {3: [10, 11]} and removed {3: [10]}.
            try
            {
                // services, which added or delete all notifications
                var addedServices = new Dictionary<int, List<int>>();
                // Both maps go from service id to action type ids. Clear also adds to
                // removedServices, and entries with empty lists are filtered out before the event.
                var removedServices = new Dictionary<int, List<int>>();
                // Set when any added service, type or action is a popup that is not canceled. It
                // becomes the event flag and blocks the automatic acknowledgement at the end.
                bool isNewPopUplActivity = false;
                // Set whenever a known action arrives again without being canceled, even if its
                // flag is unchanged. That case copies only the acknowledged flag.
                bool isHaveUpdatedActivity = false;

                foreach (var serviceInfo in latestNotifications)
                {
                    // Null services and services without action types are ignored, so an empty
                    // delta changes nothing.
                    if (serviceInfo?.NotificationActionTypesInfo != null && serviceInfo.NotificationActionTypesInfo.Count > 0)
                    {
                        // Services are matched by id with null treated as zero, and
                        // _notificationInfo is null until the first service is added.
                        var currentServiceInfo = _notificationInfo?.FirstOrDefault(x => x.ServiceId.GetValueOrDefault() == serviceInfo.ServiceId.GetValueOrDefault());
                        if (currentServiceInfo == null) // If new message for service
                        {
                            // A new service is taken over whole, as the delta's own object, and
                            // all its action type ids are reported as added.
                            addedServices[serviceInfo.ServiceId.GetValueOrDefault()] = serviceInfo.NotificationActionTypesInfo.Select(x => x.ActionTypeId.GetValueOrDefault()).ToList();

                            var notificationInfo = _notificationInfo == null ? new List<NotificationServiceInfoViewModel>() : _notificationInfo.ToList();
                            notificationInfo.Add(serviceInfo);
                            
                            // The tree is rebuilt as a new array, not edited in place. The
                            // property setter is bypassed, so PropertyChanged waits until the end
                            // of the merge.
                            _notificationInfo = notificationInfo.ToArray();

                            if (!isNewPopUplActivity)
                            {
                                // if new popup activity
                                isNewPopUplActivity = serviceInfo.NotificationActionTypesInfo.Any(t => t?.Actions != null && t.Actions.Any(a => a != null && a.IsPopUp && !a.IsCanceled));
                            }
                        }
                        else
                        // if we already have service notifications
                        {
                            foreach (var typeInfo in serviceInfo.NotificationActionTypesInfo)
                            {
                                // For a known service, types with no actions have nothing to add,
                                // update or cancel, so they are skipped.
                                if (typeInfo != null && typeInfo.Actions != null && typeInfo.Actions.Count > 0)
                                {
                                    var currentTypeInfo = currentServiceInfo.NotificationActionTypesInfo?.FirstOrDefault(x => x.ActionTypeId.GetValueOrDefault() == typeInfo.ActionTypeId.GetValueOrDefault());
                                    List<int> addedActions;
                                    // An added-ids list is created for the service even if nothing
                                    // is added in the end. Such empty lists are dropped by the
                                    // Count checks before the event.
                                    if (!addedServices.TryGetValue(serviceInfo.ServiceId.GetValueOrDefault(), out addedActions))
                                    {
                                        addedServices[serviceInfo.ServiceId.GetValueOrDefault()] = addedActions = new List<int>();
                                    }

                                    // An unknown action type is appended as the delta's own object
                                    // with all its actions, including any marked canceled.
                                    // Canceled actions are left out only of the popup check.
                                    if (currentTypeInfo == null) // If new message for action type
                                    {
                                        if(!addedActions.Contains(typeInfo.ActionTypeId.GetValueOrDefault()))
                                            addedActions.Add(typeInfo.ActionTypeId.GetValueOrDefault());

                                        var infos = currentServiceInfo.NotificationActionTypesInfo == null ? new List<NotificationActionTypeInfoViewModel>() : currentServiceInfo.NotificationActionTypesInfo.ToList();
                                        infos.Add(typeInfo);

                                        currentServiceInfo.NotificationActionTypesInfo = infos.ToArray();

                                        if (!isNewPopUplActivity)
                                        {
                                            // if new popup activity
                                            isNewPopUplActivity = typeInfo.Actions.Any(a => a != null && a.IsPopUp && !a.IsCanceled);
                                        }
                                    }
                                    else // if we already have message for action type
                                    {
                                        // Each incoming action falls into one of three groups: new
                                        // and not canceled, to be added; canceled, to be removed;
                                        // or known and not canceled, to be updated. A canceled
                                        // action that was never known is not added.
                                        List<ActionFullInfoViewModel> notAdded = new List<ActionFullInfoViewModel>();

                                        List<ActionFullInfoViewModel> removedActivities = new List<ActionFullInfoViewModel>();
                                        foreach (var actionInfo in typeInfo.Actions)
                                        {
                                            if (actionInfo != null)
                                            {
                                                //if we alreary have this activitiy
                                                var item = currentTypeInfo.Actions?.FirstOrDefault(x => x.Id == actionInfo.Id);
                                                if (item == null && !actionInfo.IsCanceled)
                                                {
                                                    notAdded.Add(actionInfo);
                                                }
                                                else
                                                {
                                                    if (actionInfo.IsCanceled)
                                                    {
                                                        removedActivities.Add(item);
                                                    }
                                                    else
                                                    {
                                                        if (!isHaveUpdatedActivity)
                                                        {
                                                            isHaveUpdatedActivity = true;
                                                        }
                                                        // Only the acknowledged flag is copied onto the
                                                        // existing action's Info, and the existing object
                                                        // stays in the array.
                                                        item.Info.IsAcknowledged = actionInfo.IsAcknowledged;
                                                    }
                                                }
                                            }
                                        }

                                        // The new action list starts from the current one. New
                                        // actions are appended at the end, canceled ones are then
                                        // removed by reference, and the result is written back as
                                        // a new array.
                                        var updatedActions = currentTypeInfo.Actions != null ? currentTypeInfo.Actions.ToList() : new List<ActionFullInfoViewModel>();
                                        if (notAdded.Count > 0)
                                        {
                                            // The type id is recorded once per service, even when
                                            // several delta entries add to it.
                                            if (!addedActions.Contains(typeInfo.ActionTypeId.GetValueOrDefault()))
                                                addedActions.Add(typeInfo.ActionTypeId.GetValueOrDefault());

                                            updatedActions.AddRange(notAdded);

                                            if (!isNewPopUplActivity)
                                            {
                                                // if new popup activity
                                                isNewPopUplActivity = notAdded.Any(a => a != null && a.IsPopUp && !a.IsCanceled);
                                            }
                                        }

                                        // A type id is reported as removed when at least one
                                        // incoming action for it was canceled.
                                        if (removedActivities.Count > 0)
                                        {
                                            List<int> removedActions;
                                            if (!removedServices.TryGetValue(serviceInfo.ServiceId.GetValueOrDefault(), out removedActions))
                                            {
                                                removedServices[serviceInfo.ServiceId.GetValueOrDefault()] = removedActions = new List<int>();
                                            }

                                            if (!removedActions.Contains(typeInfo.ActionTypeId.GetValueOrDefault()))
                                                removedActions.Add(typeInfo.ActionTypeId.GetValueOrDefault());

                                            foreach (var removed in removedActivities)
                                            {
                                                updatedActions.Remove(removed);
                                            }
                                        }

                                        currentTypeInfo.Actions = updatedActions.ToArray();
                                    }
                                }
                            }
                        }
                    }
                }

                // Remove deleted notifications 
                Clear(removedServices);

                // Raise event RaiseNotificationChanged
                if (removedServices.Any(x => x.Value != null && x.Value.Count > 0) || addedServices.Any(x => x.Value != null && x.Value.Count > 0) || isHaveUpdatedActivity)
                {
                    // The events fire once per merge, after Clear, and only if something was
                    // added, removed or updated.
                    RaisePropertyChanged("NotificationInfo");
                    // The dictionaries become skeleton view models that carry only ServiceId and
                    // ActionTypeId. The arguments go in the order: added, removed, null, popup
                    // flag, updated flag.
                    RaiseNotificationChanged(new NotificationsChanges(addedServices.Where(x => x.Value != null && x.Value.Count > 0).Select(x => new NotificationServiceInfoViewModel {ServiceId = x.Key, NotificationActionTypesInfo = x.Value?.Select(y => new NotificationActionTypeInfoViewModel {ActionTypeId = y}).ToArray()}).ToList(),
                                        removedServices.Where(x => x.Value != null && x.Value.Count > 0).Select(x => new NotificationServiceInfoViewModel {ServiceId = x.Key, NotificationActionTypesInfo = x.Value?.Select(y => new NotificationActionTypeInfoViewModel {ActionTypeId = y}).ToArray()}).ToList(),
                                        null,
                                        isNewPopUplActivity,
                                        isHaveUpdatedActivity));
                }

                // Acknowledge notification
                if (addedServices.Any(x => x.Value != null && x.Value.Count > 0) && !isNewPopUplActivity && CurrentConfiguration.Instance.SettingsToolsState.IsShowNotificationsPanel)
                {
                    // With the panel open and only non-popup additions, acknowledgement is sent at
                    // once instead of waiting for the panel timer. For example, one new non-popup
                    // action while the panel is shown is acknowledged within this merge. If any
                    // new action is a popup, nothing is acknowledged here.
                    AcknowledgeNotifications();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Remove deleted notifications
        /// </summary>
        /// <param name="removedInfoDict">Dictionary with information about deleted notifications</param>
        private void Clear(Dictionary<int, List<int>> removedInfoDict)
        {
            // Removes every service missing from the activated filter and every action type not
            // enabled for a service that stays active, and adds their ids to removedInfoDict. If
            // either list is null there is nothing to compare, so it returns without changes.
            if (NotificationInfo == null || _activatedServices == null)
            {
                return;
            }

            // Calculate removed mesages
            Dictionary<NotificationServiceInfoViewModel, List<NotificationActionTypeInfoViewModel>> removed = new Dictionary<NotificationServiceInfoViewModel, List<NotificationActionTypeInfoViewModel>>();

            foreach (var notificationService in NotificationInfo)
            {
                // A current service stays only if the filter has a service with the same id. The
                // value stored for it below is the list of types to drop.
                var serviceFilter = _activatedServices.FirstOrDefault(x => x.ServiceId.GetValueOrDefault() == notificationService.ServiceId);
                if (serviceFilter == null) // Remove all notifications for service 
                {
                    // For an inactive service every type is marked, which later sends it to the
                    // whole-service branch; a service with no types is stored with null.
                    removed[notificationService] = notificationService.NotificationActionTypesInfo?.ToList();
                }
                else
                {
                    if (notificationService.NotificationActionTypesInfo != null)
                    {
                        // A filter service without action types enables none, so every type of the
                        // current service is marked.
                        var activeTypes = serviceFilter.NotificationActionTypesInfo != null ? serviceFilter.NotificationActionTypesInfo.ToList() : new List<NotificationActionTypeInfoViewModel>();
                        List<NotificationActionTypeInfoViewModel> removedActionTypes;
                        // An entry is made for each active service that has types, even when none
                        // are dropped, so each such service also gets an id list in
                        // removedInfoDict.
                        if (!removed.TryGetValue(notificationService, out removedActionTypes))
                        {
                            removed[notificationService] = removedActionTypes = new List<NotificationActionTypeInfoViewModel>();
                        }

                        foreach (var typeInfo in notificationService.NotificationActionTypesInfo)
                        {
                            // Action types are compared with == on the nullable ids, so a null id
                            // matches only another null id.
                            if (activeTypes.FirstOrDefault(x => x.ActionTypeId == typeInfo.ActionTypeId) == null) // Remove all messages of action types
                            {
                                removedActionTypes.Add(typeInfo);
                            }
                        }
                    }
                }
            }

            // In this second pass, each marked service either loses only its marked types or is
            // removed outright.
            foreach (var removedNotification in removed)
            {
                List<int> removedActionTypes;
                var notificationInfo = removedInfoDict;
                // Every marked service gets an id list, possibly empty, and Merge drops empty
                // lists before raising its event.
                if (!notificationInfo.TryGetValue(removedNotification.Key.ServiceId.GetValueOrDefault(), out removedActionTypes))
                {
                    notificationInfo[removedNotification.Key.ServiceId.GetValueOrDefault()] = removedActionTypes = new List<int>();
                }

                // Partial removal needs both lists and differing counts. For example, service 7
                // has types 1, 2 and 3 and the filter enables 1 and 3. Type 2 is marked, the
                // counts 3 and 1 differ, and service 7 keeps types 1 and 3 while 2 is recorded.
                // Equal counts (all types marked, or both lists empty) and a null list take the
                // whole-service branch.
                if (removedNotification.Key.NotificationActionTypesInfo != null && removedNotification.Value != null && removedNotification.Key.NotificationActionTypesInfo.Count != removedNotification.Value.Count)
                {
                    var filtered = removedNotification.Key.NotificationActionTypesInfo.ToList();

                    foreach (var removedNotificationValue in removedNotification.Value)
                    {
                        // Types are removed by reference, which matches because the marked types
                        // were taken from this same list.
                        filtered.Remove(removedNotificationValue);

                        if (!removedActionTypes.Contains(removedNotificationValue.ActionTypeId.GetValueOrDefault()))
                            removedActionTypes.Add(removedNotificationValue.ActionTypeId.GetValueOrDefault());
                    }

                    removedNotification.Key.NotificationActionTypesInfo = filtered.ToArray();
                }
                else
                {
                    //Remove service
                    var serviceInfo = NotificationInfo.ToList();
                    // The tree is read again through NotificationInfo for each removal, so several
                    // removals in one pass build on each other's result.
                    serviceInfo.Remove(removedNotification.Key);
                    _notificationInfo = serviceInfo.ToArray();

                    // Ids are recorded only when a type list was stored. A service removed without
                    // types leaves an empty id list, which Merge does not report.
                    if (removedNotification.Value != null)
                    {
                        foreach (var removedNotificationValue in removedNotification.Value)
                        {
                            if (!removedActionTypes.Contains(removedNotificationValue.ActionTypeId.GetValueOrDefault()))
                                removedActionTypes.Add(removedNotificationValue.ActionTypeId.GetValueOrDefault());
                        }
                    }
                }
            }
        }

        // This method is called by the Set accessor of each property.
        // The CallerMemberName attribute that is applied to the optional propertyName
        // parameter causes the property name of the caller to be substituted as an argument.
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no handler attached nothing is raised. RemoveItem, Merge and the
            // acknowledgement callback pass the property name explicitly because they are not
            // called from its setter.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Fires new event event with current changes
        /// </summary>
        /// <param name="changes">Notifications changes</param>
        protected virtual void RaiseNotificationChanged(NotificationsChanges changes)
        {
            // Runs the handlers synchronously on the calling thread; for Merge that is the
            // dispatcher thread.
            NotificationChanged?.Invoke(this, changes);
        }
        
        #endregion Private methods
    }
}
