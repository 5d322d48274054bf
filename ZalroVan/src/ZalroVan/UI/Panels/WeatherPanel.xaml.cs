/*
 * Code-behind for a weather layer panel: clicking a label's stack panel toggles the matching wind,
 * waves or pressure checkbox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZalroVan.UI.Panels
{
    public partial class WeatherPanel : UserControl
    {
        private bool _isShowWind = false;
        private bool _isShowPressure = false;
        private bool _isShowWaves = false;

        public WeatherPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One handler serves all three stack panels, and sender tells which was clicked. A sender
        /// matching none of them changes nothing.
        /// </summary>
        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // checks if clicked on the text (stack panel) and not on checkbox
                if (sender.Equals(WindStackPanel))
                {
                    // GetValueOrDefault treats an unset (null) state as unchecked, so the click
                    // sets it to checked.
                    WindCheckBox.IsChecked = !WindCheckBox.IsChecked.GetValueOrDefault();
                }
                else if (sender.Equals(WavesStackPanel))
                {
                    WavesCheckBox.IsChecked = !WavesCheckBox.IsChecked.GetValueOrDefault();
                }
                else if (sender.Equals(PressureStackPanel))
                {
                    PressureCheckBox.IsChecked = !PressureCheckBox.IsChecked.GetValueOrDefault();
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
