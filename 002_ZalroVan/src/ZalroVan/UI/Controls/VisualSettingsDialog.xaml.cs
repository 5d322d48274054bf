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
			DragMove();
		}

		private void OnOkButtonClick(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}

		private void OnCancelButtonClick(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}
	}
}
