/*
 * Maps a view pixel to a location and reads the weather grid value there. Initialize, run by the
 * constructor, projects every 0.25-degree latitude line between the bounds to a screen Y, because
 * that spacing depends on the projection. Longitude comes from a fixed degrees-per-pixel. GetValue
 * searches the rows and interpolates, and the adapter divides coordinates by a scale before
 * delegating.
 */
using System;
using System.Windows;
using MapControl;
using ZalroVan.BL.Weather;
using Point = System.Windows.Point;

namespace ZalroVan.UI.Models.Weather
{
	class WeatherDataGridViewModel : WeatherDataViewModel
	{
		private const double _latitudeStep = 0.25;

		private readonly WeatherDataGrid _dataGrid;

		private readonly LocationRect _mapBounding;
		private readonly System.Windows.Media.MatrixTransform _viewportTransform;
		private readonly MapTransform _mapTransform;
		private readonly Location _mapCenter;

		private double _localNorth;
		private double _localSouth;
		private double _localMapHeight;
		/// <summary>
		/// Screen Y of each latitude line, north first, so index i is latitude _localNorth - 0.25 *
		/// i.
		/// </summary>
		private double[] _latitudeRows;
		private double _longitudeDegPerPixel;

		public WeatherDataGridViewModel(WeatherDataGrid dataGrid, Size mapSize, LocationRect mapBounding,
			System.Windows.Media.MatrixTransform viewportTransform, MapTransform mapTransform, Location mapCenter)
			: base (mapSize)
		{
			_dataGrid = dataGrid;
			_mapBounding = mapBounding;
			_viewportTransform = viewportTransform;
			_mapTransform = mapTransform;
			_mapCenter = mapCenter;
			Initialize();
		}

		public virtual object GetValue(int x, int y)
		{
			double lat;

			// Латитуд ряда него координата игрик
			double mapRes = (y - _latitudeRows[0]) / _localMapHeight;
			// индекс по ряд
			int row = (int)(_latitudeRows.Length * mapRes);

			// The proportional guess can be off because row spacing varies. The loop steps up or
			// down until y is within 0.1 px of a row or lies between two rows.
			while (true)
			{
				if (Math.Abs(_latitudeRows[row] - y) < 0.1)
				{
					lat = _localNorth - _latitudeStep * row;
					break;
				}
				if (row + 1 < _latitudeRows.Length && Math.Abs(_latitudeRows[row + 1] - y) < 0.1)
				{
					lat = _localNorth - _latitudeStep * (row + 1);
					break;
				}
				if (y < _latitudeRows[row])
				{
					row--;
				}
				else if (_latitudeRows[row + 1] < y)
				{
					row++;
				}
				else
				{
					// Example: with _localNorth 50, row 2, rows at 100 and 110 and y 104, the
					// result is 50 - 0.25 * 2.4 = 49.4.
					lat = _localNorth - _latitudeStep * (row + (y - _latitudeRows[row]) / (_latitudeRows[row + 1] - _latitudeRows[row]));
					break;
				}
			}

			// Example: bounds 40 degrees wide over 800 px give 0.05 degrees per pixel, so x 200 is
			// West + 10.
			double lon = _mapBounding.West + x * _longitudeDegPerPixel;

			return _dataGrid.GetValue(new Location(lat, lon));
		}

		/// <summary>
		/// Lets the adapter derive without a grid; it overrides GetValue, so these unset fields are
		/// not read through it.
		/// </summary>
		protected WeatherDataGridViewModel()
		{}

		private void Initialize()
		{
			// Rounds outward to the grid, e.g. North 50.1 becomes 50.25 and South 39.9 becomes
			// 39.75, giving (50.25 - 39.75) / 0.25 + 1 = 43 rows.
			_localNorth = CeilingTo(_mapBounding.North, _latitudeStep);
			_localSouth = FloorTo(_mapBounding.South, _latitudeStep);

			_latitudeRows = new double[(int)((_localNorth - _localSouth) / _latitudeStep) + 1];
			for (int i = 0; i < _latitudeRows.Length; i++)
			{
				// Projects at the centre longitude through the map transform, then the viewport
				// transform, keeping only Y.
				_latitudeRows[i] = _viewportTransform.Transform(_mapTransform.Transform(new Location(
					_localNorth - _latitudeStep * i, _mapCenter.Longitude))).Y;
			}
			_localMapHeight = _latitudeRows[_latitudeRows.Length - 1] - _latitudeRows[0];

			_longitudeDegPerPixel = _mapBounding.Width / _mapSize.Width;
		}

		private static double CeilingTo(double value, double step)
		{
			return Math.Ceiling(value / step) * step;
		}

		private static double FloorTo(double value, double step)
		{
			return Math.Floor(value / step) * step;
		}
	}

	class ScaledWeatherDataGridViewAdapter : WeatherDataGridViewModel
	{
		private readonly WeatherDataGridViewModel _viewModel;

		private readonly double _scaleFactor;

		private readonly Size _scaledSize;

		public ScaledWeatherDataGridViewAdapter(WeatherDataGridViewModel viewModel, double scale)
		{
			_viewModel = viewModel;
			_scaleFactor = scale;
			// Truncated to whole pixels, e.g. width 801 at scale 0.5 gives 400.
			_scaledSize = new Size((int)(viewModel.ViewSize.Width * scale), (int)(viewModel.ViewSize.Height * scale));
		}

		public override Size ViewSize
		{
			get { return _scaledSize;}
		}

		public override object GetValue(int x, int y)
		{
			// Coordinates are divided by the same factor the size was multiplied by, then sampled
			// in the wrapped view.
			return _viewModel.GetValue((int)(x / _scaleFactor), (int)(y / _scaleFactor));
		}
	}
}
