/*
 * A product clip given as map rectangles, worked out from the product's bounding rectangle.
 */
using System.Collections.Generic;

using MapControl;

namespace ZalroVan.UI.Layers
{
    internal interface IProductGeoRectsClip : IProductClip
    {
        IEnumerable<LocationRect> GetClipRects(LocationRect bounding);
    }
}
