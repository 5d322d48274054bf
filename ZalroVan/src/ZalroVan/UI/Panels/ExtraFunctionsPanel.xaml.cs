/*
 * Code-behind that gives the panel an ExtraFeaturesViewModel as its DataContext and picks an arrow
 * font and glyph from the installed system fonts.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// Interaction logic for ExtraFunctionsPanel.xaml
    /// </summary>
    public partial class ExtraFunctionsPanel
    {
        #region Properties
        public FontFamily ArrowFontFamily { get; private set; }
        public string ArrowBack { get; private set; }
        #endregion

        public ExtraFunctionsPanel()
        {
            InitializeComponent();
            DataContext = new ExtraFeaturesViewModel();

            // If "Wingdings 3" is installed, its glyph is used; otherwise the code falls back to
            // "Wingdings" with a different character, so both properties change together.
            var arrowFont = Fonts.SystemFontFamilies.FirstOrDefault(f => f.Source == "Wingdings 3");
            ArrowBack = arrowFont != null ? "Ë" : "Å";
            if (arrowFont == null) arrowFont = new FontFamily("Wingdings");
            ArrowFontFamily = arrowFont;
        }
    }
}
