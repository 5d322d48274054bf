/*
 * Pairs a cyclone's drawing state with its storm data. The constructor keeps the given references,
 * while Clone and both Update overloads store copies made by each object's own Clone.
 */
using ZalroVan.BL.Weather;
using System;
using System.Windows;
using System.Windows.Threading;

namespace ZalroVan.UI.Models.Weather
{
	public class CyclonesViewInfo : ICloneable
	{
		/// <summary>
		/// Both properties must be set before calling, since each is copied through its own Clone;
		/// edits to the copy do not reach this instance.
		/// </summary>
		public object Clone()
		{
			return new CyclonesViewInfo()
			{
				CycloneDrawInfo = (CycloneDrawInfo)this.CycloneDrawInfo.Clone(),
				CycloneInfo = (TropicalStormInfo)CycloneInfo.Clone(),
			};
		}

		public CyclonesViewInfo(CycloneDrawInfo drawInfo, TropicalStormInfo cycloneInfo)
		{
			this.CycloneDrawInfo = drawInfo;
			CycloneInfo = cycloneInfo;
		}

		public CyclonesViewInfo()
		{

		}

		public void Update(CycloneDrawInfo drawInfo, TropicalStormInfo cycloneInfo)
		{
			// Stores clones, so later changes to the caller's objects do not show here.
			this.CycloneDrawInfo = drawInfo.Clone() as CycloneDrawInfo;
			CycloneInfo = cycloneInfo.Clone() as TropicalStormInfo;
		}

		public void Update(CycloneDrawInfo drawInfo, TropicalStormInfo cycloneInfo, bool isVisible, CycloneDrawInfo.PositionTypeEnum type)
		{
			// Runs first so that visibility and position type are set on this instance's clone,
			// leaving the caller's drawInfo unchanged.
			Update(drawInfo, cycloneInfo);
			this.CycloneDrawInfo.IsVisible = isVisible;
			this.CycloneDrawInfo.PositionType = type;
		}

		public CycloneDrawInfo CycloneDrawInfo
		{
			get;
			set;
		}

		public TropicalStormInfo CycloneInfo
		{
			get;
			set;
		}
	}
}
