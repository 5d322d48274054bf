/*
 * Holds a predicate over VesselModel that is set once in the constructor and only read afterwards.
 */
using ZalroVan.BL;
using System;

namespace ZalroVan.UI.Controllers
{
	internal class FleetFilterState
	{
		public FleetFilterState(Func<VesselModel, bool> filterFunc)
		{
			this.FilterFunc = filterFunc;
		}

		public Func<VesselModel, bool> FilterFunc { get; private set; }
	}
}
