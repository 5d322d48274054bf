using System;
using System.Windows.Media;
using Newtonsoft.Json.Linq;

namespace ZalroVan.BL.UserObjects
{
    /// <summary>
    /// How a user object is drawn. The back end sends it as JSON text, for example
    /// {"fillColor":"#400000FF","strokeColor":"#FF0000FF","strokeThickness":2}; a value that is
    /// missing or unreadable keeps the default.
    /// </summary>
    internal class UserObjectVisualStyle
    {
        public Color? FillColor { get; private set; } = Color.FromArgb(64, 0, 0, 255);

        public Color? StrokeColor { get; private set; } = Color.FromArgb(255, 0, 0, 255);

        public double StrokeThickness { get; private set; } = 2;

        public static UserObjectVisualStyle Parse(string visualStyle)
        {
            var style = new UserObjectVisualStyle();
            if (string.IsNullOrWhiteSpace(visualStyle))
            {
                return style;
            }

            try
            {
                var json = JObject.Parse(visualStyle);
                style.FillColor = ReadColor(json, "fillColor") ?? style.FillColor;
                style.StrokeColor = ReadColor(json, "strokeColor") ?? style.StrokeColor;
                style.StrokeThickness = (double?)json["strokeThickness"] ?? style.StrokeThickness;
            }
            catch (Exception)
            {
                // An unreadable style draws with the default.
            }

            return style;
        }

        private static Color? ReadColor(JObject json, string name)
        {
            var text = (string)json[name];
            return string.IsNullOrEmpty(text) ? (Color?)null : (Color)ColorConverter.ConvertFromString(text);
        }
    }
}
