/*
 * Groups the actions of one notification action type for display. The constructor loads the type's
 * small icon from the configured icon dictionary, then turns each action info into a view through
 * ActionInfoViewFactory, ordered by descending Id. Count is not derived automatically: it stays 0
 * until UpdateCount is called. Callers such as NotificationServiceView should call UpdateCount
 * after RemoveActionViews to keep Count in step with Actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controllers;

namespace ZalroVan.UI.Models.Notifications
{
	internal class NotificationActionTypeView : INotifyPropertyChanged
	{
		private readonly NotificationActionTypeInfoViewModel _actionTypeInfo;
		private ImageSource _iconImageSource;
		private readonly NotificationManager _notificationManager;
		private int _count;

		public event PropertyChangedEventHandler PropertyChanged;

		public NotificationActionTypeView(
			NotificationActionTypeInfoViewModel actionTypeInfo, 
			NotificationManager notificationManager)
		{
			this._actionTypeInfo = actionTypeInfo;
			this._notificationManager = notificationManager;
			// Empty placeholder so Actions is non-null when the type info or its action list is
			// null; EstablishActions replaces it otherwise.
			Actions = new BindingList<ActionInfoView>();
			UpdateValues();
			EstablishActions();
			this.IsExpanded = true;
		}

		public bool IsExpanded { get; set; }

		public bool IsSelected { get; set; }

		public bool IsInSelection { get; set; }

		public BindingList<ActionInfoView> Actions { get; private set; }

		public ImageSource IconImageSource
		{
			get
			{
				return _iconImageSource;
			}
			set
			{
				if (_iconImageSource != value)
				{
					_iconImageSource = value;
					RaisePropertyChanged("IconImageSource");
				}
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

		public int ActionTypeId
		{
			get
			{
				// A missing ActionTypeId is reported as 0.
				return _actionTypeInfo.ActionTypeId.GetValueOrDefault();
			}
		}

		public string Name
		{
			get
			{
				return _actionTypeInfo.Name;
			}
		}

		public void UpdateCount()
		{
			// Takes a snapshot of the list size, for example 4 actions gives Count 4 and raises
			// Count only if it differed.
			this.Count = this.Actions?.Count ?? 0;
		}

		public void RemoveActionViews(List<ActionInfoView> actionViews)
		{
			if (this.Actions == null || 
				actionViews == null)
			{
				return;
			}

			// Views not present in Actions are skipped, and removal does not touch Count.
			foreach (var actionView in actionViews)
			{
				if (Actions != null &&
					this.Actions.Contains(actionView))
				{
					Actions.Remove(actionView);
				}
			}
		}

		private void UpdateValues()
		{
			// The icon key is the type id with null mapped to 0; a null info, missing dictionary
			// or absent key yields no path and leaves the icon null.
			var imagePath =
				_actionTypeInfo != null &&
					  NotificationConfigurationInfo.NotificationTypesIconsDictionary != null &&
					  NotificationConfigurationInfo.NotificationTypesIconsDictionary.ContainsKey(_actionTypeInfo.ActionTypeId.GetValueOrDefault())
					  ? NotificationConfigurationInfo.NotificationTypesIconsDictionary[_actionTypeInfo.ActionTypeId.GetValueOrDefault()].SmallIconPath
					  : null;
			if (!String.IsNullOrEmpty(imagePath))
			{
				// new Uri with a single string requires an absolute URI, so a relative path here
				// throws UriFormatException.
				IconImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(imagePath));
			}
		}

		private void EstablishActions()
		{
			if (_actionTypeInfo == null ||
				_actionTypeInfo.Actions == null)
			{
				return;
			}

			var actions = new List<ActionInfoView>();
			foreach (var actionInfo in _actionTypeInfo.Actions)
			{
				// The factory can return null, and such actions are left out of the list.
				var actionView = ActionInfoViewFactory.GetActionView(actionInfo, _notificationManager);
				if (actionView != null)
				{
					actions.Add(actionView);
				}
			}
			// Sorts by descending Id, so Ids 3, 7, 5 end up as 7, 5, 3.
			actions.Sort(
				delegate(ActionInfoView first, ActionInfoView second)
				{
					return second.Id.CompareTo(first.Id);
				});
			// Replaces the list object without raising PropertyChanged for Actions, which only
			// matters if this is called after binding.
			Actions = new BindingList<ActionInfoView>(actions);
		}

		protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
