// Stand-in for the Extended WPF Toolkit's WatermarkTextBox: a TextBox that shows its Watermark
// text, greyed, while it is empty.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class WatermarkTextBox : TextBox
    {
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(
            nameof(Watermark), typeof(object), typeof(WatermarkTextBox),
            new PropertyMetadata(null, (o, e) => ((WatermarkTextBox)o).UpdateWatermark()));

        private Brush _background;

        public object Watermark
        {
            get { return GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            UpdateWatermark();
        }

        private void UpdateWatermark()
        {
            if (_background == null)
                _background = Background ?? Brushes.White;

            // The watermark shows whenever the box is empty, focused or not, whereas the toolkit's
            // box hides it on focus unless KeepWatermarkOnGotFocus is set.
            if (!string.IsNullOrEmpty(Text) || Watermark == null)
            {
                Background = _background;
                return;
            }

            var hint = new TextBlock { Text = Watermark.ToString(), Foreground = Brushes.Gray, Margin = new Thickness(2, 0, 0, 0) };
            Background = new VisualBrush(hint) { Stretch = Stretch.None, AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Center };
        }
    }
}
