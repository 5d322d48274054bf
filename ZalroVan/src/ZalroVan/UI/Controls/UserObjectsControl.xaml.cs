/*
 * Code-behind for a user control that only loads its XAML content, adding no behavior.
 */
namespace ZalroVan.UI.Controls
{
    using System.Windows.Controls;

    /// <summary>Interaction logic for UserObjectsControl.xaml</summary>
    public partial class UserObjectsControl : UserControl
    {
        public UserObjectsControl()
        {
            InitializeComponent();
        }
    }
}
