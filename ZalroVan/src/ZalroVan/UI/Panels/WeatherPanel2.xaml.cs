/*
 * Code-behind for a second weather panel. A checked radio button is cleared by clicking it again,
 * and a click on a label's stack panel toggles the temperature, wind, waves or cyclones checkbox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZalroVan.UI.Panels
{
    public partial class WeatherPanel2 : UserControl
    {
        public WeatherPanel2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handler serves both radio buttons and stack panels. The radio button branch returns
        /// early, so it never reaches the stack panel checks.
        /// </summary>
        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Uncheck the radiobutton
                if (sender as RadioButton != null)
                {
                    var rb = sender as RadioButton;
                    if (rb.IsChecked == true)
                    {
                        // Marking the event handled stops further routing once the button is
                        // cleared. An unchecked radio button is left alone for normal selection.
                        rb.IsChecked = false;
                        e.Handled = true;
                    }
                    return;
                }
                // checks if clicked on the text (stack panel) and not on checkbox/radiobutton
                if (sender.Equals(TemperatureStackPanel))
                {
                    // A null check state counts as unchecked, so this toggle sets it to checked.
                    TemperatureCheckBox.IsChecked = !TemperatureCheckBox.IsChecked.GetValueOrDefault();
                }
                else if (sender.Equals(WindStackPanel))
                {
                    WindCheckBox.IsChecked = !WindCheckBox.IsChecked.GetValueOrDefault();
                }
                else if (sender.Equals(WavesStackPanel))
                {
                    WavesCheckBox.IsChecked = !WavesCheckBox.IsChecked.GetValueOrDefault();
                }
                else if (sender.Equals(CyclonesStackPanel))
                {
                    CyclonesCheckBox.IsChecked = !CyclonesCheckBox.IsChecked.GetValueOrDefault();
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
