/*
 * Fills the inherited Colors table with one Color per FeatureType for the aerial mode, and does so
 * once, from the constructor through Initialize. Most entries come from Color.FromArgb, whose
 * first argument is alpha, so a low first number gives a see-through overlay and 255 gives a solid
 * color.
 */
using System.Windows.Media;

namespace ZalroVan.Configurations
{
	/// <summary>
	/// Colors for the Aerial mode
	/// </summary>
	internal class ColorTableForAerialMode : ColorTableBase
	{
		#region Constructors

		/// <summary>
		/// The base constructor runs before this body, so Initialize writes into the Colors member
		/// that the base type exposes, and the table is complete once construction returns.
		/// </summary>
		public ColorTableForAerialMode()
		{
			Initialize();
		}

		#endregion



		#region Private part
		
		/// <summary>
		/// Each line is an indexer write keyed by FeatureType. For example, the grid's alpha of 92
		/// out of 255 draws white at about 36% opacity.
		/// </summary>
		private void Initialize()
		{
			//Layers
			Colors[FeatureType.MapGrid] = Color.FromArgb(92, 255, 255, 255);
			Colors[FeatureType.ErblReference] = Color.FromArgb(255, 224, 255, 134);
			Colors[FeatureType.ErblVector] = System.Windows.Media.Colors.White;

			Colors[FeatureType.Vessel] = Color.FromArgb(240, 165, 255, 0);
			Colors[FeatureType.VesselEditableValidTrack] = Color.FromArgb(255, 251, 130, 57);
			Colors[FeatureType.VesselEditableInvalidTrack] = Color.FromArgb(255, 193, 34, 34); //firebrick
			Colors[FeatureType.HighlighetVessel] = Color.FromArgb(255, 229, 243, 255);
			Colors[FeatureType.AisVessel] = Color.FromArgb(255, 255, 165, 0);

			// Both chart fills use alpha 200, about 78% opacity, so whatever lies beneath still
			// shows through. The highlighted and selected chart colors below are fully opaque.
			Colors[FeatureType.ChartPays] = Color.FromArgb(200, 187, 214, 237);
			Colors[FeatureType.ChartNonPays] = Color.FromArgb(200, 255, 233, 173);
			Colors[FeatureType.ChartHighlighted] = Color.FromArgb(255, 255, 165, 0);
			Colors[FeatureType.ChartSelected] = Color.FromArgb(255, 255, 128, 0);

			//Tools
			Colors[FeatureType.DistMeasurementToolFirst] = Color.FromArgb(255, 224, 255, 134);

			//Custom layers 
			Colors[FeatureType.OperationalArea] = Color.FromArgb(160, 255, 255, 255);
			// The pattern has alpha 230, which is more opaque than the area's 160, so the pattern
			// stands out against its own fill.
			Colors[FeatureType.OperationalAreaPattern] = Color.FromArgb(230, 255, 255, 255);

			Colors[FeatureType.TileCursorAdd] = Color.FromArgb(255, 0, 186, 2);
			Colors[FeatureType.TileCursorRemove] = Color.FromArgb(255, 193, 34, 34); //firebrick

			Colors[FeatureType.Route] = Color.FromArgb(200, 255, 0, 0);
			Colors[FeatureType.RouteWaypointFill] = Color.FromArgb(255, 255, 255, 255);

			Colors[FeatureType.HighlightedRoute] = System.Windows.Media.Colors.Magenta;
			Colors[FeatureType.HighlightedRouteStroke] = System.Windows.Media.Colors.Cyan;
			Colors[FeatureType.HighlightedRouteWaypointFill] = Color.FromArgb(255, 218, 208, 178);

			// This is the same value as TileCursorAdd and HighRes, so those features cannot be
			// told apart by color in this mode.
			Colors[FeatureType.LicensedCell] = Color.FromArgb(255, 0, 186, 2);
			Colors[FeatureType.ExpiringCell] = Color.FromArgb(255, 251, 130, 57);

			//Misc
			Colors[FeatureType.OrderingSelectionTool] = System.Windows.Media.Colors.White;
			// The three measuring tool colors are set in three separate groups of this method.
			Colors[FeatureType.DistMeasurementToolSecond] = Color.FromArgb(255, 255, 128, 0);
			Colors[FeatureType.DistMeasurementToolThird] = Color.FromArgb(255, 255, 255, 255);

			//ActivePassagePlan
			Colors[FeatureType.ActivePassagePlan] = Color.FromArgb(80, 0, 255, 255);

			// These six entries hold identical values in the nautical and political tables, so a
			// change meant for every mode must be made in all three files.
			Colors[FeatureType.HighRes] = Color.FromArgb(255, 0, 186, 2);
			Colors[FeatureType.LowRes] = Color.FromArgb(255, 224, 255, 134);
			Colors[FeatureType.ExcludedProduct] = Color.FromArgb(255, 255, 64, 32);
			Colors[FeatureType.AdditionalProduct] = Color.FromArgb(255, 0, 192, 0);

			// The fill uses alpha 125, about 49% opacity, against 200 for the outline, so the
			// edited shape's interior stays lighter than its edge.
			Colors[FeatureType.EditedUserObjectGeometry] = Color.FromArgb(200, 255, 0, 0);
			Colors[FeatureType.EditedUserObjectGeometryFill] = Color.FromArgb(125, 255, 0, 0);
		}
		
		#endregion
	}
}
