/*
 * Shows a dialog for viewing and changing display options. The constructor copies stored flags
 * into the check boxes, and OK copies the boxes back to the same places and closes the dialog with
 * a true result. Cancel closes it with a false result and writes nothing. Every visibility
 * property depends only on the working mode. Dragging the header moves the window.
 */
using ZalroVan.Configurations;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZalroVan.UI.Controls
{
	public partial class VisualSettingsDialog : Window
	{
		public VisualSettingsDialog()
		{
			// The owner is set before InitializeComponent, so it is already in place while the
			// XAML loads.
			Owner = Application.Current.MainWindow;
			InitializeComponent();

			// Seven flags are read from the settings state and the last two from
			// UserConfigurationManager. OK writes each one back to the same source, so opening the
			// dialog and confirming without changes leaves every value as it was.
			var state = CurrentConfiguration.Instance.SettingsToolsState;
			UseLocalTimeCheckBox.IsChecked = state.IsUseLocalTime;
			ShowImoNumbersCheckBox.IsChecked = state.IsShowImoNumbers;
			NotGroupVesselsCheckBox.IsChecked = state.IsNotGroupVessels;
			ShowCustomersWithoutVesselsCheckBox.IsChecked = state.IsShowCustomersWithoutVessels;
			NotShowActivePassagePlanCheckBox.IsChecked = state.IsNotShowActivePassagePlan;
			NotUseTrackColouringCheckBox.IsChecked = state.IsNotUseTrackColouring;
			ExtendedCoordinatesFormatCheckBox.IsChecked = state.IsExtendedCoordinatesFormat;
			DecimalDegreesInReportsCheckBox.IsChecked = UserConfigurationManager.Instance.IsDecimalDegreesCoordinatesFormatInReports;
			KnotsForWindUnitsCheckBox.IsChecked = UserConfigurationManager.Instance.IsUseKnotsForWindUnits;
		}

		/// <summary>
		/// These flags are read on each access, so they follow the current mode. Every option is
		/// hidden in offline mode and shown in any other mode.
		/// </summary>
		public bool IsVesselTrackColouringVisible
		{
			get
			{
				return !(CurrentConfiguration.Instance.Mode == ApplicationWorkingMode.Offline);
			}
		}

		public bool IsCoordinatesPresentationFormatInReportsVisible
		{
			get
			{
				return !(CurrentConfiguration.Instance.Mode == ApplicationWorkingMode.Offline);
			}
		}

		public bool IsVesselGroupingVisible
		{
			get
			{
				return !(CurrentConfiguration.Instance.Mode == ApplicationWorkingMode.Offline);
			}
		}

		public bool IsWindUnitsVisible
		{
			get
			{
				return !(CurrentConfiguration.Instance.Mode == ApplicationWorkingMode.Offline);
			}
		}

		public bool IsCompaniesAppearanceVisible
		{
			get
			{
				return !(CurrentConfiguration.Instance.Mode == ApplicationWorkingMode.Offline);
			}
		}

		public bool IsVesselNamePresentationVisible
		{
			get
			{
				return !(CurrentConfiguration.Instance.Mode == ApplicationWorkingMode.Offline);
			}
		}

		private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// DragMove needs the left button to be down, which is true here because this handler
			// runs on the left-button press.
			DragMove();
		}

		private void OnOkButtonClick(object sender, RoutedEventArgs e)
		{
			// The settings state stores each change through UserConfigurationManager and tells the
			// map, the fleet and the converters that read it.
			var state = CurrentConfiguration.Instance.SettingsToolsState;
			// Comparing with true turns a null IsChecked into false, so a three-state box left in
			// its middle state is saved as false.
			state.IsUseLocalTime = UseLocalTimeCheckBox.IsChecked == true;
			state.IsShowImoNumbers = ShowImoNumbersCheckBox.IsChecked == true;
			state.IsNotGroupVessels = NotGroupVesselsCheckBox.IsChecked == true;
			state.IsShowCustomersWithoutVessels = ShowCustomersWithoutVesselsCheckBox.IsChecked == true;
			state.IsNotShowActivePassagePlan = NotShowActivePassagePlanCheckBox.IsChecked == true;
			state.IsNotUseTrackColouring = NotUseTrackColouringCheckBox.IsChecked == true;
			state.IsExtendedCoordinatesFormat = ExtendedCoordinatesFormatCheckBox.IsChecked == true;
			UserConfigurationManager.Instance.IsDecimalDegreesCoordinatesFormatInReports = DecimalDegreesInReportsCheckBox.IsChecked == true;
			UserConfigurationManager.Instance.IsUseKnotsForWindUnits = KnotsForWindUnitsCheckBox.IsChecked == true;
			// Setting DialogResult closes a dialog opened with ShowDialog, and ShowDialog then
			// returns true.
			DialogResult = true;
		}

		private void OnCancelButtonClick(object sender, RoutedEventArgs e)
		{
			// Nothing is written back, so the stored settings keep the values they had when the
			// dialog opened.
			DialogResult = false;
		}
	}
}
