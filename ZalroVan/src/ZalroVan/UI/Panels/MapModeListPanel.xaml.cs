/*
 * Lets the user pick the map mode with toggle buttons and writes the choice to the shared
 * CurrentConfiguration.Instance singleton. Each click handler writes its own MapModeType only when
 * its button is left checked, so a click that unchecks a button changes nothing.
 */
using ZalroVan.Configurations;
using System.Windows;
using System.Windows.Controls;

namespace ZalroVan.UI.Panels
{
    public partial class MapModeListPanel : UserControl
    {
        /// <summary>
        /// The buttons show the current MapModeType through their bindings (XAML).
        /// </summary>
        public MapModeListPanel()
        {
            // Creates the named buttons from the XAML, which every click handler reads.
            InitializeComponent();
        }

        private void OnPoliticalClicked(object sender, RoutedEventArgs e)
        {
            // GetValueOrDefault turns a null (indeterminate) state into false, so only a definite
            // checked state changes the mode.
            if (PoliticalButton.IsChecked.GetValueOrDefault())
            {
                CurrentConfiguration.Instance.MapModeType = MapModeType.Political;
            }
        }

        private void OnAerialClicked(object sender, RoutedEventArgs e)
        {
            if (SatelliteButton.IsChecked.GetValueOrDefault())
            {
                // The button is named Satellite, but it selects the Aerial mode.
                CurrentConfiguration.Instance.MapModeType = MapModeType.Aerial;
            }
        }

        private void OnAerialWithLabelsClicked(object sender, RoutedEventArgs e)
        {
            if (SatelliteWithLabelsButton.IsChecked.GetValueOrDefault())
            {
                CurrentConfiguration.Instance.MapModeType = MapModeType.AerialWithLabels;
            }
        }

        private void OnNauticalClicked(object sender, RoutedEventArgs e)
        {
            if (NauticalButton.IsChecked.GetValueOrDefault())
            {
                CurrentConfiguration.Instance.MapModeType = MapModeType.Nautical;
            }
        }

        private void OnSimplifiedClicked(object sender, RoutedEventArgs e)
        {
            if (SimplifiedButton.IsChecked.GetValueOrDefault())
            {
                // SimplifiedButton maps to LocalSimplified, not to a plain Simplified value.
                CurrentConfiguration.Instance.MapModeType = MapModeType.LocalSimplified;
            }
        }
    }
}
