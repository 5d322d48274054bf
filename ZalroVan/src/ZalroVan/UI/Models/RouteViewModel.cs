/*
 * Wraps a RouteModel for display, with name, length, update time and tooltip values that fall back
 * to defaults when no model or route is set. Assigning RouteModel moves the PropertyChanged
 * subscription from the old model to the new one. A "Route" change on the model is passed on as a
 * "RouteModel" change. When the view model is visible and the model holds only base data, it asks
 * the model to load the full route data, and a load failure is shown in an error dialog.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalroVan.BL.Routes;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Converters;
using DateTimeConverter = ZalroVan.UI.Converters.DateTimeConverter;

namespace ZalroVan.UI.Models
{
	internal class RouteViewModel : INotifyPropertyChanged
	{
		private RouteModel _routeModel;
		private bool _isVisible;
		private bool _isActive;
		/// <summary>
		/// Starts as true. This class only stores it and raises a notification when it changes.
		/// </summary>
		private bool _isRouteVisibilityCanBeChanged = true;

		public RouteViewModel(RouteModel routeModel)
		{
			// Goes through the setter so the model subscription is made. No load starts here,
			// because _isVisible is still false.
			RouteModel = routeModel;
		}

		public RouteModel RouteModel
		{
			get { return _routeModel; }
			set
			{
				// Assigning the same instance again does nothing, so the handler is never attached
				// twice and no extra notification is raised.
				if (!ReferenceEquals(_routeModel, value))
				{
					if (_routeModel != null)
					{
						// Detaches from the previous model so its later changes no longer reach
						// this view model.
						_routeModel.PropertyChanged -= OnRouteModelPropertyChanged;
					}

					_routeModel = value;
                    
                    if (_routeModel != null)
                    {
                        _routeModel.PropertyChanged += OnRouteModelPropertyChanged;
                    }

                    // Starts a full-data load only if this view model is already visible.
                    LoadRouteFullDataIfNeeded();

					RaisePropertyChanged();
				}
			}
		}

		public string Name
		{
			get
			{
				// Returns "<Unknown>" if the model or route is null or the route name is empty.
				return RouteModel == null || RouteModel.Route == null || string.IsNullOrEmpty(RouteModel.Route.Name)
					? "<Unknown>"
					: RouteModel.Route.Name;
			}
		}

		public double RouteLength
		{
			get { return RouteModel == null ? 0.0 : RouteModel.RouteLength; }
		}

		public DateTime UpdatedOn
		{
			get { return RouteModel == null ? DateTime.MinValue : RouteModel.UpdatedOn; }
		}

		/// <summary>
		/// Plain auto-property that raises no change notification.
		/// </summary>
		public bool IsHighlighted { get; set; }

		public bool IsRouteVisible
		{
			get { return _isVisible; }
			set
			{
				// A request to show the route is dropped silently when the model says it cannot be
				// shown. Hiding is always accepted, and so is showing when there is no model.
				if (value && RouteModel != null && !RouteModel.IsRouteCanBeVisible)
				{
					return;
				}

				if (_isVisible != value)
				{
					_isVisible = value;

					// Becoming visible is what triggers the lazy load. On hiding, the call's
					// visibility check fails, so nothing loads.
					LoadRouteFullDataIfNeeded();
		
					RaisePropertyChanged();
				}
			}
		}

		public bool IsActive
		{
			get { return _isActive; }
			set
			{
				if (_isActive != value)
				{
					_isActive = value;
					RaisePropertyChanged();
				}
			}
		}

		public bool IsRouteVisibilityCanBeChanged
		{
			get { return _isRouteVisibilityCanBeChanged; }
			set
			{
				if (_isRouteVisibilityCanBeChanged != value)
				{
					_isRouteVisibilityCanBeChanged = value;
					RaisePropertyChanged();
				}
			}
		}

		public virtual string TooltipString
		{
			get
			{
				if (RouteModel == null || RouteModel.Route == null)
				{
					return null;
				}

				string tooltip = "Route name: " + RouteModel.Route.Name +
                                 "\nRoute length: " + RouteModel.RouteLengthString;

                // DateTime.MinValue means "no update time", which matches the getter's fallback
                // for a null model. In that case the line is left out.
                if (DateTime.MinValue != RouteModel.UpdatedOn)
                {
                    tooltip += "\nUpdated on: " + (string)(new DateTimeConverter()).Convert(RouteModel.UpdatedOn, null, "ShowUTC", null);
                }

                if (IsActive)
                {
                    tooltip += "\n\nThis is an active route";
                }

			    // A negative route ID marks a route not yet on the server. For example, ID -1 with
			    // 0 waypoints gets the import message, and ID -1 with 5 waypoints gets the
			    // not-synchronized one.
			    if (RouteModel.Route.ID < 0)
			    {
                    tooltip += (0 < RouteModel.Route.WaypointCount)
                                   ? "\n\nThe route has not been synchronized with the server"
                                   : "\n\nThis is a newly imported route.\nTo complete the import it has to be synchronized with the server";
			    }

                return tooltip;
			}
		}

        public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void RaisePropertyChanged([CallerMemberName]string propertyName = null)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        private void OnRouteModelPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only "Route" is relayed, and under the name "RouteModel", so bindings that go
            // through RouteModel refresh. All other model changes are ignored here.
            if (propertyChangedEventArgs != null && propertyChangedEventArgs.PropertyName == "Route")
            {
                RaisePropertyChanged("RouteModel");
            }
        }

        private void LoadRouteFullDataIfNeeded()
        {
            // The load is requested only while the model reports base data only. OnRouteDataFailed
            // is passed in as the failure callback.
            if (IsRouteVisible && RouteModel != null && RouteModel.HasOnlyBaseData)
            {
                RouteModel.LoadRouteFullData(OnRouteDataFailed);
            }
        }

        private void OnRouteDataFailed(string message)
        {
            MessageBoxEx.ShowDialog(message, "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
        }
	}
}
