/*
 * Immutable highlight request: a flag saying whether highlighting is wanted, plus an optional
 * colour.
 */
using System.Windows.Media;

namespace ZalroVan.UI.Converters
{
    public class HighlightBrush
    {
        public HighlightBrush(bool isNeedHighlight)
        {
            IsNeedHighlight = isNeedHighlight;
        }

        public HighlightBrush()
            : this(false)
        { }

        public HighlightBrush(bool isNeedHighlight, Color color)
            : this(isNeedHighlight)
        {
            Color = color;
        }

        public bool IsNeedHighlight { get; }
        /// <summary>
        /// Stays null unless the constructor that takes a colour is used.
        /// </summary>
        public Color? Color { get; }
    }
}
