using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MapControl;

namespace ZalroVan.BL.Weather
{
    /// <summary>
    /// One regional grid of named node values, each laid out as WeatherDataScalarGridPart's
    /// values.
    /// </summary>
    internal abstract class WeatherDataValuesGridPart : WeatherDataGridPartBase
    {
        private readonly Size _gridSize;

        protected WeatherDataValuesGridPart(LocationRect rect, Size gridSize, params Tuple<string, float[]>[] gridData)
        {
            _gridSize = gridSize;
            Rect = rect;
            GridData = gridData.ToList();
        }

        public override uint DataSize => (uint)(GridData.Sum(d => d.Item2.Length) * sizeof(float));

        public override List<Tuple<string, float[]>> GridData { get; }

        public override Size GridSize => _gridSize;

        /// <summary>
        /// The value of data at a location, bilinear between the nodes, or null where there is no
        /// data.
        /// </summary>
        protected double? GetValue(float[] data, Location location)
        {
            return GetValue(data, Rect, Rect.Height / _gridSize.Height, Rect.Width / _gridSize.Width, _gridSize, location);
        }
    }
}
