/*
 * Shows one order-event notification: its Name, Description and ids come from the notification's
 * Info when that is an OrderEventFullInfo, and fall back to "<unknown>" or null otherwise.
 * GoToCommand loads the vessel and order ids into the shared AutoStatesStorage and hands this view
 * over as the action to show. CompleteCommand asks the NotificationManager to remove the
 * notification.
 */
using System;
using System.Windows.Input;
using ZalroVan.Configurations;
using ZalroVan.UI.Controllers;
using ZalroVan.UI.Converters;
using ZalroVan.UI.Helpers;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived;

namespace ZalroVan.UI.Models.Notifications
{
    internal class OrderEventView : ActionInfoView, ITransition
    {
        readonly OrderEventFullInfo _orderEventFullInfo;

        readonly ActionFullInfoViewModel _actionFullInfo;
        readonly NotificationManager _notificationManager;

        public ICommand CompleteCommand { get; }

        public ICommand GoToCommand { get; }

        public override String Name { get; protected set; }

        /// <summary>
        /// actionFullInfo must not be null, since its Info is read for the base call before the
        /// body runs.
        /// </summary>
        public OrderEventView(ActionFullInfoViewModel actionFullInfo, NotificationManager notificationManager) : base(actionFullInfo.Info)
        {
            _actionFullInfo = actionFullInfo;
            // The cast gives null for Info of any other type; every member below handles that
            // case.
            _orderEventFullInfo = actionFullInfo.Info as OrderEventFullInfo;
            _notificationManager = notificationManager;
            GoToCommand = new DelegateCommand(GoToOrder);
            CompleteCommand = new DelegateCommand(Complete);
            UpdateValues();
        }

        public String Description
        {
            get
            {
                if (_orderEventFullInfo is null)
                {
                    return "<unknown>";
                }
                var user = String.IsNullOrWhiteSpace(_orderEventFullInfo.UserName) ? _orderEventFullInfo.UserEmail: $"{_orderEventFullInfo.UserName} ({_orderEventFullInfo.UserEmail})";
                var converter = new DateTimeConverter();
                return $"Created by: {user}, Creation date: {converter.Convert(_orderEventFullInfo.OrderCreationDate, null, "ShowUTC", null)}";
            }
        }

        public Int32? VesselId
        {
            get {return _orderEventFullInfo?.VesselId;}
        }

        public Int32? OrderId
        {
            get {return _orderEventFullInfo?.OrderId;}
        }

        /// <summary>
        /// Called only from the constructor, so Name is fixed when the view is created.
        /// </summary>
        void UpdateValues()
        {
            Name = _orderEventFullInfo != null && !String.IsNullOrEmpty(_orderEventFullInfo.VesselName) ? _orderEventFullInfo.VesselName : "<unknown>";
        }

        void GoToOrder(Object parameter)
        {
            // Old states are cleared first so ids from a previous action do not carry over.
            // SetAction comes last, after both ids are in place.
            AutoStatesStorage.Instance.ClearStates();
            AutoStatesStorage.Instance.VesselId = VesselId;
            AutoStatesStorage.Instance.OrderId = OrderId;

            AutoStatesStorage.Instance.SetAction(this);            
        }

        void Complete(Object parameter)
        {
            // Removes the wrapper passed to the constructor, not its Info; this view itself is not
            // changed here.
            _notificationManager.RemoveItem(_actionFullInfo);
        }
    }    
}
