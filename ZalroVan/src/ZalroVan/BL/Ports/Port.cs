/*
 * Describes a port by its name, a display title that combines name and country, and its map
 * location. ToString returns the title, so lists and combo boxes show it.
 */
using MapControl;

namespace ZalroVan.BL.Ports
{
    public class Port
    {
        #region Constructors

        public Port(string name, string country, Location location)
        {
            Name = name;
            // For name "Hamburg" and country "Germany" this gives "Hamburg (Germany)".
            Title = $"{name} ({country})";
            Location = location;
        }

        #endregion

        #region Properties

        public string Name { get; }
        
        public string Title { get; }

        public Location Location { get; }

        #endregion

        #region Common methods

        public override string ToString() => Title;

        #endregion
    }
}
