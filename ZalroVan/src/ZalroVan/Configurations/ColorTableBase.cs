using System.Collections.Generic;
using System.Windows.Media;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// the base class of the client-side chart Configuration.
    /// </summary>
    internal abstract class ColorTableBase : IColorTable
    {
        /// <summary>
        /// Color collection by feature
        /// </summary>
        protected Dictionary<FeatureType, Color> Colors = new Dictionary<FeatureType, Color>();

        /// <summary>
        /// It used to get the symbol color of the Feature.
        /// </summary>
        /// <param name="featureType">the feature type.</param>
        /// <returns>Color</returns>
        public Color GetColor(FeatureType featureType)
        {
            // Colors is a protected, assignable field, so a derived table may replace it or set it
            // to null. Both a null table and an absent feature type take this path.
            if (Colors == null || !Colors.ContainsKey(featureType))
            {
                // An unmapped feature is drawn invisible rather than making the lookup throw
                // KeyNotFoundException.
                return System.Windows.Media.Colors.Transparent;
            }

            // The key was checked above, so this lookup does not throw.
            return Colors[featureType];
        }
    }
}
