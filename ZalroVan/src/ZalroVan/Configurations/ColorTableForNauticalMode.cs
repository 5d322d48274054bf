/*
 * Fills the inherited Colors table with one Color per FeatureType for the nautical mode, using the
 * same set of keys as the aerial and political tables. Many entries are black or dark, where the
 * aerial table uses white or pale values for the same features.
 */
using System.Windows.Media;

namespace ZalroVan.Configurations
{
	/// <summary>
	/// Colors for the Nautical mode
	/// </summary>
	internal class ColorTableForNauticalMode : ColorTableBase
	{
		#region Constructors

		/// <summary>
		/// The base constructor runs first, then Initialize writes every entry into the inherited
		/// Colors.
		/// </summary>
		public ColorTableForNauticalMode()
		{
			Initialize();
		}

		#endregion

		#region Private part

		/// <summary>
		/// The first argument of each Color.FromArgb call is alpha. For example, the grid's value
		/// of 128 out of 255 draws black at about 50% opacity.
		/// </summary>
		private void Initialize()
		{
			//Layers
			Colors[FeatureType.MapGrid] = Color.FromArgb(128, 0, 0, 0);
			// The aerial table uses white for ErblVector, while this table uses red for ErblVector
			// and black for ErblReference.
			Colors[FeatureType.ErblReference] = System.Windows.Media.Colors.Black;
			Colors[FeatureType.ErblVector] = System.Windows.Media.Colors.Red;

			// Alpha 200 keeps the vessel about 78% opaque, while HighlighetVessel uses the same
			// red-orange at full opacity.
			Colors[FeatureType.Vessel] = Color.FromArgb(200, 255, 76, 0);
			Colors[FeatureType.VesselEditableValidTrack] = Color.FromArgb(255, 255, 165, 0);
			Colors[FeatureType.VesselEditableInvalidTrack] = Color.FromArgb(255, 193, 34, 34); //firebrick
			Colors[FeatureType.HighlighetVessel] = Color.FromArgb(255, 255, 76, 0);
			Colors[FeatureType.AisVessel] = Color.FromArgb(255, 255, 165, 0);

			// Unlike the aerial table, both chart fills here are fully opaque.
			Colors[FeatureType.ChartPays] = Color.FromArgb(255, 128, 128, 192);
			Colors[FeatureType.ChartNonPays] = Color.FromArgb(255, 100, 100, 100);
			Colors[FeatureType.ChartHighlighted] = Color.FromArgb(255, 255, 165, 0);
			Colors[FeatureType.ChartSelected] = Color.FromArgb(255, 255, 128, 0);

			//Tools
			Colors[FeatureType.DistMeasurementToolFirst] = Color.FromArgb(255, 0, 0, 0);

			//Custom layers 
			Colors[FeatureType.OperationalArea] = Color.FromArgb(130, 0, 0, 0);
			Colors[FeatureType.OperationalAreaPattern] = Color.FromArgb(220, 0, 0, 0);

			Colors[FeatureType.TileCursorAdd] = Color.FromArgb(255, 0, 100, 0);
			// This differs from the firebrick value used for VesselEditableInvalidTrack above,
			// even though the aerial table uses firebrick for both.
			Colors[FeatureType.TileCursorRemove] =  Color.FromArgb(255, 213, 87, 87); 

			Colors[FeatureType.Route] =  Color.FromArgb(200, 255, 38, 38); 
			Colors[FeatureType.RouteWaypointFill] = Color.FromArgb(255, 255, 255, 255);

			Colors[FeatureType.HighlightedRoute] = System.Windows.Media.Colors.Magenta;
			Colors[FeatureType.HighlightedRouteStroke] = System.Windows.Media.Colors.Cyan;
			Colors[FeatureType.HighlightedRouteWaypointFill] = Color.FromArgb(255, 218, 208, 178);

			// LicensedCell reuses the TileCursorAdd green, (255, 0, 100, 0).
			Colors[FeatureType.LicensedCell] = Color.FromArgb(255, 0, 100, 0);
			Colors[FeatureType.ExpiringCell] = Color.FromArgb(255, 188, 97, 43);

			//Misc		
			Colors[FeatureType.OrderingSelectionTool] = System.Windows.Media.Colors.Black;
			// The second and third measuring tool colors are dark green and dark red, while the
			// first tool color is black.
			Colors[FeatureType.DistMeasurementToolSecond] = Color.FromArgb(255, 51, 102, 0); 
			Colors[FeatureType.DistMeasurementToolThird] = Color.FromArgb(255, 153, 0, 0); 

			//ActivePassagePlan
			Colors[FeatureType.ActivePassagePlan] = Color.FromArgb(80, 0, 92, 128); 
			
			// These six entries match the aerial and political tables value for value.
			Colors[FeatureType.HighRes] = Color.FromArgb(255, 0, 186, 2);
			Colors[FeatureType.LowRes] = Color.FromArgb(255, 224, 255, 134);
			Colors[FeatureType.ExcludedProduct] = Color.FromArgb(255, 255, 64, 32);
			Colors[FeatureType.AdditionalProduct] = Color.FromArgb(255, 0, 192, 0);

			Colors[FeatureType.EditedUserObjectGeometry] = Color.FromArgb(200, 255, 0, 0);
			Colors[FeatureType.EditedUserObjectGeometryFill] = Color.FromArgb(125, 255, 0, 0);
		}

		#endregion
	}
}
