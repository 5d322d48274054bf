/*
 * Combines hemisphere grid parts into one weather grid. The constructor checks that all parts
 * share one runtime type and, for a non-empty list, merges exactly two parts into whole-world rows
 * per data id through UniteData. GetValue answers a point query from the first part whose rect
 * contains it. Interpolate blends two grids part by part, matching parts by Rect, and builds a new
 * grid that passes through the same constructor checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MapControl;

namespace ZalroVan.BL.Weather
{
    public class WeatherDataGrid : WeatherData
    {
        private readonly List<IWeatherDataGridPart> _gridParts;
        private readonly List<WholeWorldGridData> _worldGridData;

        /// <summary>
        /// An empty list is accepted and leaves WorldGridData null; a non-empty list with any count
        /// other than two throws from UniteData.
        /// </summary>
        public WeatherDataGrid(List<IWeatherDataGridPart> gridParts)
        {
            if (0 < gridParts.Count)
            {
                var objectType = gridParts[0].GetType();

                if (gridParts.Skip(1).Any(g => g.GetType() != objectType))
                {
                    throw new ArgumentException("All grid parts have to be the same type");
                }

                _worldGridData = UniteData(gridParts);
            }

            _gridParts = gridParts;
        }

        public override uint DataSize => _gridParts == null ? 0 : (uint) _gridParts.Sum(p => p.DataSize);

        public List<WholeWorldGridData> WorldGridData
        {
            get { return _worldGridData; }
        }

        /// <summary>
        /// Parts are tried in list order; null is returned when no part's rect contains the
        /// location.
        /// </summary>
        public object GetValue(Location location)
        {
            foreach (var part in _gridParts)
            {
                if (part.Rect.IsContain(location))
                {
                    return part.GetValue(location);
                }
            }

            return null;
        }

        /// <summary>
        /// factor is passed unchanged to each part's Interpolate. A null other grid yields null,
        /// while differing part counts or a part with no equal Rect in the other grid throw.
        /// </summary>
        public WeatherDataGrid Interpolate(WeatherDataGrid grid, double factor)
        {
            if (grid == null)
            {
                return null;
            }

            if (_gridParts.Count != grid._gridParts.Count)
            {
                throw new Exception("Cannot interpolate grids with different grid parts");
            }

            var interpolatedGridParts = new List<IWeatherDataGridPart>(_gridParts.Count);
            foreach (var gridPart in _gridParts)
            {
                var gridPart2 = grid._gridParts.FirstOrDefault(g => g.Rect == gridPart.Rect);

                if (gridPart2 == null)
                {
                    throw new Exception("Cannot find corresponding grid part in the second grid");
                }

                interpolatedGridParts.Add(gridPart.Interpolate(gridPart2, factor));
            }

            return new WeatherDataGrid(interpolatedGridParts);
        }

        private List<WholeWorldGridData> UniteData(List<IWeatherDataGridPart> gridParts)
        {
            if (gridParts.Count != 2)
            {
                throw new ArgumentException("We expect data describing Eastern and Western hemispheres");
            }

            // The part whose East edge is at or below zero is taken as western, and the other part
            // as eastern.
            bool isFirstPartWestern = gridParts[0].Rect.East <= 0;

            var partWestern = isFirstPartWestern ? gridParts[0] : gridParts[1];
            var partEastern = isFirstPartWestern ? gridParts[1] : gridParts[0];

            var worldParts = new List<WholeWorldGridData>();

            var partWesternHeight = (int)partWestern.GridSize.Height;
            var partEasternHeight = (int)partEastern.GridSize.Height;
            // Mismatched heights, missing data or differing id counts return an empty list instead
            // of throwing.
            if (partWesternHeight != partEasternHeight || partWestern.GridData == null || partEastern.GridData == null || partWestern.GridData.Count != partEastern.GridData.Count)
            {
                return worldParts;
            }

            // Rows hold GridSize.Width + 1 values and there are GridSize.Height + 1 rows. Widths
            // 10 and 10 with height 5 give westWidth 11, eastWidth 10, width 21 and height 6.
            var westWidth = (int)partWestern.GridSize.Width + 1;
            var eastWidth = (int)partEastern.GridSize.Width;
            var height = partWesternHeight + 1;

            var width = westWidth + eastWidth;

            var westGrid = partWestern.GridData;
            var eastGrid = partEastern.GridData;

            foreach (var heightData in westGrid)
            {
                var dataWest = heightData.Item2;

                // Each western id needs an eastern entry with an ordinally equal id; if one is
                // missing, the merge throws.
                var w = eastGrid.FirstOrDefault(x => string.CompareOrdinal(x.Item1, heightData.Item1) == 0);
                if (w == null)
                {
                    throw new ArgumentException("Incorrect data");
                }

                var dataEast = w.Item2;

                var dataWhole = new float[width * height];
                for (var i = 0; i < height; ++i)
                {
                    Array.Copy(dataWest, i * westWidth, dataWhole, i * width, westWidth);
                    // The eastern copy starts at column westWidth - 1, overwriting the western
                    // row's last value, and takes westWidth values from the eastern data at offset
                    // i * westWidth. With the numbers above, it fills columns 10 to 20 of row i.
                    Array.Copy(dataEast, i * westWidth, dataWhole, i * width + westWidth - 1, westWidth);
                }

                worldParts.Add(new WholeWorldGridData(dataWhole, height, width, heightData.Item1));
            }

            return worldParts;
        }
    }

    public class WholeWorldGridData
    {
        public WholeWorldGridData(float[] data, int height, int width, string id = null)
        {
            Data = data;
            Height = height;
            Width = width;
            Id = id;
        }

        public float[] Data { get; private set; }

        public int Height { get; private set; }

        public int Width { get; private set; }

        public string Id { get; private set; }
    }
}
