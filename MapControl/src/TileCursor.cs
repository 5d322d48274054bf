namespace MapControl
{
    /// <summary>
    /// The outline of the tile under the mouse while an area of tiles is edited; layers that
    /// redraw their own picture keep it.
    /// </summary>
    public class TileCursor : MapPolygon
    {
    }
}
