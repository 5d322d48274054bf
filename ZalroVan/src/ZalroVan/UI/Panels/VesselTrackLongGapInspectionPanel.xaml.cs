/*
 * Code-behind that picks a symbol font and a matching back-arrow glyph, exposed as properties.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// Interaction logic for VesselTrackLongGapInspectionPanel.xaml
    /// </summary>
    public partial class VesselTrackLongGapInspectionPanel
    {
        public VesselTrackLongGapInspectionPanel()
        {
            InitializeComponent();

            var font = Fonts.SystemFontFamilies.FirstOrDefault(f => f.Source == "Wingdings 3");

            // The glyph depends on the font, so both come from one lookup, with Wingdings used
            // when Wingdings 3 is missing.
            ArrowBack = font != null ? "Ë" : "Å";
            ArrowFontFamily = font ?? new FontFamily("Wingdings");
        }

        public FontFamily ArrowFontFamily { get; private set; }

        public string ArrowBack { get; private set; }
    }
}
