/*
 * Groups notification action types under one service. The constructor wraps each action type info
 * in a NotificationActionTypeView in source order, sharing the same NotificationManager, without
 * sorting. UpdateCount refreshes every child count and sums them into this view's Count, so it
 * must be called after removing types or actions for the totals to match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controllers;

namespace ZalroVan.UI.Models.Notifications
{
	internal class NotificationServiceView : INotifyPropertyChanged
	{
		private readonly NotificationServiceInfoViewModel _serviceInfo;
		private readonly NotificationManager _notificationManager;
		private int _count;

		public event PropertyChangedEventHandler PropertyChanged;

		public NotificationServiceView(NotificationServiceInfoViewModel serviceInfo, NotificationManager notificationManager)
		{
			this._serviceInfo = serviceInfo;
			this._notificationManager = notificationManager;
			// Empty placeholder so TypesInfo is non-null when the service info or its type list is
			// null.
			TypesInfo = new BindingList<NotificationActionTypeView>();
			EstablishTypesInfo();
			this.IsExpanded = true;
		}

		public bool IsExpanded { get; set; }

		public bool IsSelected { get; set; }

		public bool IsInSelection { get; set; }

		public BindingList<NotificationActionTypeView> TypesInfo { get; private set; }

		public string Name
		{
			get
			{
				return _serviceInfo.Name;
			}
		}

		public int ServiceId
		{
			get
			{
				// A missing ServiceId is reported as 0.
				return _serviceInfo.ServiceId.GetValueOrDefault();
			}
		}

		public int Count
		{
			get
			{
				return this._count;
			}
			set
			{
				if (this._count != value)
				{
					this._count = value;
					RaisePropertyChanged("Count");
				}
			}
		}

		public void UpdateCount()
		{
			// Each child recomputes its own Count first, so two types holding 3 and 2 actions give
			// a total of 5 and each child raises its own Count change.
			int count = 0;
			if (this.TypesInfo != null)
			{
				foreach (var notificationActionTypeView in this.TypesInfo)
				{
					notificationActionTypeView.UpdateCount();
					count += notificationActionTypeView.Count;
				}
			}
			this.Count = count;
		}

		/// <summary>
		/// Only removes the listed type views that are present; Count is unchanged until
		/// UpdateCount runs.
		/// </summary>
		public void RemoveActionTypes(List<NotificationActionTypeView> typeViews)
		{
			if (this.TypesInfo == null || typeViews == null)
			{
				return;
			}

			foreach (var typeView in typeViews)
			{
				if (this.TypesInfo != null &&
					this.TypesInfo.Contains(typeView))
				{
					this.TypesInfo.Remove(typeView);
				}
			}
		}

		private void EstablishTypesInfo()
		{
			if (_serviceInfo == null ||
				_serviceInfo.NotificationActionTypesInfo == null)
			{
				return;
			}

			// Built in a local list and assigned once, replacing the placeholder without raising
			// PropertyChanged for TypesInfo.
			var typesInfoView = new BindingList<NotificationActionTypeView>();
			foreach (var actionTypeInfo in _serviceInfo.NotificationActionTypesInfo)
			{
				typesInfoView.Add(
					new NotificationActionTypeView(actionTypeInfo, this._notificationManager));
			}
			TypesInfo = typesInfoView;
		}

		protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
