/*
 * Map display modes, online, low-bandwidth and offline working modes, the ApplicationMode choices,
 * and the map feature kinds that IColorTable turns into WPF colours.
 */
using System.Windows.Media;

namespace ZalroVan.Configurations
{
	enum MapModeType
	{
		Aerial,
		AerialWithLabels,
		Political,
		Nautical,
        LocalSimplified
	}

	public enum ApplicationWorkingMode
	{
		Online,
		LowBandwidth,
		Offline
	}

	enum ApplicationMode
	{
		Online,
		NavStick,
		NavBox
	}

	/// <summary>
	/// Values are set by hand and not in declaration order, so the second and third distance tool
	/// entries are 25 and 26; 0 through 33 are each used once, leaving 34 as the next free value.
	/// </summary>
	public enum FeatureType
	{
		MapGrid = 0,
		ErblReference = 1,
		ErblVector = 2,
		Vessel = 3,
		VesselEditableValidTrack = 4,
		VesselEditableInvalidTrack = 5,
		HighlighetVessel = 6,
		AisVessel = 7,
		ChartPays = 8,
		ChartNonPays = 9,
		ChartHighlighted = 10,
		ChartSelected = 11,
		DistMeasurementToolFirst = 12,
		DistMeasurementToolSecond = 25,
		DistMeasurementToolThird = 26,
		OperationalArea = 13,
		OperationalAreaPattern = 14,
		TileCursorAdd = 15,
		TileCursorRemove = 16,
		Route = 17,
		RouteWaypointFill = 18,
		HighlightedRoute = 19,
		HighlightedRouteStroke = 20,
		HighlightedRouteWaypointFill = 21,
		LicensedCell = 22,
		ExpiringCell = 23,
        ExcludedProduct = 30,
        AdditionalProduct = 31,
		OrderingSelectionTool = 24,
        ActivePassagePlan = 27,
        HighRes = 28,
		LowRes = 29,
        EditedUserObjectGeometry = 32,
        EditedUserObjectGeometryFill = 33
	}


	public interface IColorTable
	{
		Color GetColor(FeatureType featureType);
	}
}
