namespace MapControl
{
    /// <summary>
    /// The Navionics nautical chart overlay, shown above the base map.
    /// </summary>
    public class NavionicsTileLayer : TileLayer
    {
        public NavionicsTileLayer()
        {
            TileSource = new NavionicsMapsTileSource();
        }
    }
}
