using System.ComponentModel;
using System.Windows.Input;
using MapControl;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// An operational area edited on the map: its layer hands it the mouse's location and the
    /// zoom level, and a click's location goes to MouseLeftButtonClickCommand.
    /// </summary>
    internal interface IOpAreaEditor : INotifyPropertyChanged
    {
        bool IsEditing { get; }
        double ZoomLevel { get; set; }
        Location MousePosition { get; set; }
        ICommand MouseLeftButtonClickCommand { get; }
    }
}
