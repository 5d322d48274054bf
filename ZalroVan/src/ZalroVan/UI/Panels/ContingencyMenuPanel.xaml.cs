/*
 * Code-behind for a panel that fades when disabled and exposes its checkbox as a plain bool
 * property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ZalroVan.Auxiliary;

namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// Interaction logic for ContingencyMenuPanel.xaml
    /// </summary>
    public partial class ContingencyMenuPanel
    {
        public ContingencyMenuPanel()
        {
            InitializeComponent();

            // Binding the panel's own IsEnabled through EnableToOpacityConverter keeps Opacity in
            // step with every enable change.
            var binding = new Binding("IsEnabled") { Source = this, Converter = new EnableToOpacityConverter() };
            SetBinding(OpacityProperty, binding);
        }

        #region Properties

        public bool IsShowErbl
        {
            get
            {
                // IsChecked is a nullable bool, so an indeterminate box reads as false.
                if (ErblCheckBox.IsChecked != null) return (bool)ErblCheckBox.IsChecked;
                return false;
            }

            set { ErblCheckBox.IsChecked = value; }
        }

        #endregion
    }
}
