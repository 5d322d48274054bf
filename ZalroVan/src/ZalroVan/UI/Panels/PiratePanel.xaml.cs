/*
 * Code-behind for a WPF panel of nine piracy category toggles, each shown as a bool property read
 * from its button. IsOverlayEnabled is bound one way to the current user's IsPiracyOverlayEnabled.
 * Each change enables or disables every element inside OverlaySettings and shows a notice while
 * the overlay is off. When the DataContext becomes a PiracyState, its IsPiracySwitchedOn changes
 * are copied into the master checkbox. Clicking that checkbox sets all categories at once.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZalroVan.Configurations;
using ZalroVan.UI.Controls;

namespace ZalroVan.UI.Panels
{
	/// <summary>
	/// User control that shows all piracy categories, and allows to hide them individually.
	/// </summary>
	public partial class PiratePanel : UserControl
	{
		public delegate void PiracySettingsChangedEventHandler(object sender, EventArgs e);

		/// <summary>
		/// Defaults to false, and OnIsOverlayEnabledChanged runs on every change so the panel's
		/// enabled state always follows the value.
		/// </summary>
		public static readonly DependencyProperty IsOverlayEnabledProperty =
			DependencyProperty.Register("IsOverlayEnabled", typeof(bool), typeof(PiratePanel), new PropertyMetadata(false, OnIsOverlayEnabledChanged));

		public PiratePanel()
		{
			InitializeComponent();
			// The default false raises no change callback, so the disabled state and notice are
			// applied by hand before the binding is attached.
			OnIsOverlayEnabledChanged(this, new DependencyPropertyChangedEventArgs(IsOverlayEnabledProperty, null, false));
			// If the user or the path cannot be resolved, FallbackValue keeps the overlay treated
			// as disabled.
			Binding binding = new Binding("IsPiracyOverlayEnabled")
			{
				Source = CurrentConfiguration.Instance.CurrentUser,
				Mode = BindingMode.OneWay,
				FallbackValue = false,
			};
			SetBinding(IsOverlayEnabledProperty, binding);

			DataContextChanged += (sender, args) =>
			{
				PiracyState state = DataContext as PiracyState;
				if(state == null) return;
				// The weak subscription keeps the PiracyState from holding this panel alive. A new
				// handler is added for each PiracyState the DataContext is set to.
				WeakEventManager<PiracyState, PropertyChangedEventArgs>.AddHandler(state, "PropertyChanged", (o, eventArgs) =>
				{
					switch(eventArgs.PropertyName)
					{
					case "IsPiracySwitchedOn":
						// The piracy overlay state changed, set local checkbox.
						PiracyDataCheckbox.IsChecked = CurrentConfiguration.Instance.PiracyState.IsPiracySwitchedOn;
						break;
					}
				});
			};
		}


		public bool ShowKidnap
		{
			// An indeterminate (null) button state reads as hidden.
			get { return BtnShowKidnap.IsChecked ?? false; }
			set { BtnShowKidnap.IsChecked = value; }
		}


		public bool ShowHijack
		{
			get { return BtnShowHijack.IsChecked ?? false; }
			set { BtnShowHijack.IsChecked = value; }
		}


		public bool ShowAttemptedRobbery
		{
			get { return BtnShowAttemptedRobbery.IsChecked ?? false; }
			set { BtnShowAttemptedRobbery.IsChecked = value; }
		}


		public bool ShowSuspiciousApproach
		{
			get { return BtnShowSuspiciousApproach.IsChecked ?? false; }
			set { BtnShowSuspiciousApproach.IsChecked = value; }
		}


		public bool ShowTheft
		{
			get { return BtnShowTheft.IsChecked ?? false; }
			set { BtnShowTheft.IsChecked = value; }
		}


		public bool ShowAttemptedAttack
		{
			get { return BtnShowAttemptedAttack.IsChecked ?? false; }
			set { BtnShowAttemptedAttack.IsChecked = value; }
		}


		public bool ShowAttemptedBoarding
		{
			get { return BtnShowAttemptedBoarding.IsChecked ?? false; }
			set { BtnShowAttemptedBoarding.IsChecked = value; }
		}


		public bool ShowArmedRobbery
		{
			get { return BtnShowArmedRobbery.IsChecked ?? false; }
			set { BtnShowArmedRobbery.IsChecked = value; }
		}


		public bool ShowArmedAssault
		{
			get { return BtnShowArmedAssault.IsChecked ?? false; }
			set { BtnShowArmedAssault.IsChecked = value; }
		}


		public bool IsOverlayEnabled
		{
			get { return (bool)GetValue(IsOverlayEnabledProperty); }
			set { SetValue(IsOverlayEnabledProperty, value); }
		}


		public void SetAll(bool value)
		{
			ShowKidnap = value;
			ShowHijack = value;
			ShowAttemptedRobbery = value;
			ShowSuspiciousApproach = value;
			ShowTheft = value;
			ShowAttemptedAttack = value;
			ShowAttemptedBoarding = value;
			ShowArmedRobbery = value;
			ShowArmedAssault = value;
		}


		private static void OnIsOverlayEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			PiratePanel panel = (PiratePanel)d;
			// A Border or other non-Panel child is disabled as a whole, and WPF passes IsEnabled
			// down to its content.
			SetIsEnabledToSubelements(panel.OverlaySettings, (bool)e.NewValue);
			panel.OverlayNotEnabledTextBlock.Visibility = (bool)e.NewValue
				? Visibility.Collapsed
				: Visibility.Visible;
		}


		private void OnPiracyDataCheckboxClick(object sender, RoutedEventArgs e)
		{
			// Checked or unchecked, the box is forced to checked and every category is shown. Only
			// the null state clears all nine categories.
			if(PiracyDataCheckbox.IsChecked != null)
			{
				PiracyDataCheckbox.IsChecked = true;
				SetAll(true);
			}
			else
			{
				SetAll(false);
			}
		}


		/// <summary> Recursive method to enable/disable control (the element and all elements it contains that are derived from Control).
		/// It is used by IsOverlayEnabled setter to disable all piracy filters. </summary>
		private static void SetIsEnabledToSubelements(UIElement element, bool isEnabled)
		{
			// Panels are walked into and their children handled one by one. Any other UIElement is
			// switched directly, and null is ignored.
			Panel panel = element as Panel;
			if(panel != null)
			{
				foreach(UIElement e in panel.Children)
					SetIsEnabledToSubelements(e, isEnabled);
			}
			else if (element != null)
			{
				element.IsEnabled = isEnabled;
			}
		}
	}
}
