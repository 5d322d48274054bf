/*
 * Holds what the weather views draw. The base class keeps the map size the data was laid out for,
 * and the cyclone subclass adds the cyclones to draw and their tracks, taken by reference at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ZalroVan.BL.Weather;
using Point = System.Windows.Point;
// ReSharper disable InconsistentNaming

namespace ZalroVan.UI.Models.Weather
{
	class WeatherDataViewModel
	{
		protected readonly Size _mapSize;

		public WeatherDataViewModel(Size mapSize)
		{
			_mapSize = mapSize;
		}

		/// <summary>
		/// Leaves _mapSize as the default Size, so ViewSize reports 0 by 0.
		/// </summary>
		public WeatherDataViewModel()
		{
		}

		/// <summary>
		/// Virtual so a wrapper can report a size other than the stored one.
		/// </summary>
		public virtual Size ViewSize
		{
			get
			{
				return _mapSize;
			}
		}
	}

	class CyclonesDataViewModel : WeatherDataViewModel
	{
		List<CyclonesViewInfo> _drawingInformationList;

		/// <summary>
		/// One inner list per track, each tuple a pair of points.
		/// </summary>
		List<List<Tuple<Point, Point>>> _trackInfo;

		public List<CyclonesViewInfo> DrawingInformationList
		{
			get
			{
				return _drawingInformationList;
			}
		}

		public List<List<Tuple<Point, Point>>> TrackInfo
		{
			get
			{
				return _trackInfo;
			}
		}

		/// <summary>
		/// Keeps the given lists themselves, not copies, so the caller's later changes show through
		/// the properties.
		/// </summary>
		public CyclonesDataViewModel(List<CyclonesViewInfo> info, List<List<Tuple<Point, Point>>> trackInfo, Size mapSize)
			: base (mapSize)
		{
			_drawingInformationList = info;
			_trackInfo = trackInfo;
		}
	}
}
