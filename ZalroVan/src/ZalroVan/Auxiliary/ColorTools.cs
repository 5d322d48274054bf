using System.Windows.Media;

namespace ZalroVan.Auxiliary
{
    /// <summary>
    /// Converts colours to and from one 32-bit ARGB value, alpha in the top byte: 0xFFFF0000 is
    /// opaque red.
    /// </summary>
    internal static class ColorTools
    {
        public static Color IntToColor(this uint argb)
        {
            return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }

        public static uint ColorToInt(Color color)
        {
            return (uint)color.A << 24 | (uint)color.R << 16 | (uint)color.G << 8 | color.B;
        }
    }
}
