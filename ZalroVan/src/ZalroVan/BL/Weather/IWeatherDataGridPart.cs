/*
 * A rectangular weather grid part: map bounds, grid size, named float arrays, a value lookup at a
 * location, and interpolation with another part by a factor.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MapControl;

namespace ZalroVan.BL.Weather
{
    public interface IWeatherDataGridPart
    {
        uint DataSize { get; }
        LocationRect Rect { get; }
        object GetValue(Location location);
        IWeatherDataGridPart Interpolate(IWeatherDataGridPart grid, double factor);
        List<Tuple<string, float[]>> GridData { get; }
        Size GridSize { get; }
    }
}
