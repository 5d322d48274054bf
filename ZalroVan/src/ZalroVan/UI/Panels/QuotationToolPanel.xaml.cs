/*
 * Code-behind for a user control that chooses an arrow font and matching glyph according to which
 * Wingdings fonts are installed.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZalroVan.UI.Panels
{
    public partial class QuotationToolPanel : UserControl
    {
        #region Properties
        public FontFamily ArrowFontFamily { get; private set; }
        public string ArrowBack { get; private set; }
        #endregion

        public QuotationToolPanel()
        {
            InitializeComponent();

            // Without "Wingdings 3", the code uses "Wingdings" and a different character, so
            // ArrowBack and ArrowFontFamily always match.
            var arrowFont = Fonts.SystemFontFamilies.FirstOrDefault(f => f.Source == "Wingdings 3");
            ArrowBack = arrowFont != null ? "Ë" : "Å";
            if (arrowFont == null) arrowFont = new FontFamily("Wingdings");
            ArrowFontFamily = arrowFont;
        }
    }
}
