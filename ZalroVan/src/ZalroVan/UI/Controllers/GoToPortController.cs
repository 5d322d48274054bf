/*
 * Keeps a single text label on its layer for the port the user picked. Picking exactly one port in
 * the port box centers the map on it at zoom 11 and replaces the label. When the shared
 * ContingencyToolsState turns port search off, the label is removed and the reference cleared.
 * SetPortMarker can also be called directly, and a null location only removes the current label.
 */
using MapControl;
using ZalroVan.BL.Ports;
using ZalroVan.Configurations;
using ZalroVan.UI.Layers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace ZalroVan.UI.Controllers
{
    /// <summary>
    /// Управление работой со слоем с маркером порта, в котором пользователь хочет перейти.
    /// </summary>
    internal class GoToPortController
    {
        private readonly MapLayer _goToPortMarkerLayer;
        /// <summary>
        /// The label now on the layer, or null when none is shown; at most one exists at a time.
        /// </summary>
        private UIElement _goToPortMarker;
        

        public GoToPortController(Map map, MapLayer goToPortMarkerLayer, MapPage mapPage)
        {
            _goToPortMarkerLayer = goToPortMarkerLayer;

            // A weak subscription, so the configuration singleton does not keep this controller
            // alive.
            WeakEventManager<ContingencyToolsState, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(
                CurrentConfiguration.Instance.ContingencyToolsState, nameof(ContingencyToolsState.PropertyChanged),
                 (sender, args) =>
                 {
                     if (nameof(CurrentConfiguration.Instance.ContingencyToolsState.IsSearchPort) == args.PropertyName)
                     {
                         if (!CurrentConfiguration.Instance.ContingencyToolsState.IsSearchPort && _goToPortMarker != null)
                         {
                             _goToPortMarkerLayer.Children.Remove(_goToPortMarker);
                             _goToPortMarker = null;
                         }
                     }
                 });

            mapPage.porttextbox.SelectionChanged += (sender, args) =>
            {
                // Cleared selections and multi-item changes are ignored; only a single newly
                // selected item moves the map.
                if (args.AddedItems == null || 1 != args.AddedItems.Count)
                {
                    return;
                }
                var choosenPort = args.AddedItems[0] as Port;
                if (choosenPort != null)
                {
                    map.Center = choosenPort.Location;
                    // The fixed zoom 11 is applied after centering, so the port ends up in the
                    // middle at that zoom.
                    map.ZoomLevel = 11;
                    SetPortMarker(choosenPort.Name, choosenPort.Location);
                }
            };
        }

        public void SetPortMarker(string name, Location location)
        {
            // The old label is removed before the null check, so a null location leaves no label
            // on the layer.
            if (_goToPortMarker != null)
                _goToPortMarkerLayer.Children.Remove(_goToPortMarker);

            if (location == null)
            {
                return;
            }

            // The label is the port name in light grey 16-point text with a drop shadow.
            var textBlock = new TextBlock
                              {
                                  Text = name,
                                  FontSize = 16,
                                  Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xFF, 0xE6, 0xE6, 0xE6)),
                                  Effect = new DropShadowEffect()
                              };
            // Anchors the label to the geographic location so it moves with panning and zooming.
            MapPanel.SetLocation(textBlock, location);
            _goToPortMarkerLayer.Children.Add(textBlock);
            _goToPortMarker = textBlock;
        }
    }
}
