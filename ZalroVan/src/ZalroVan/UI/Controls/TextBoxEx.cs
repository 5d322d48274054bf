using System.Windows.Controls;
using System.Windows.Input;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Text box whose MouseLeftButtonDown reaches its handlers: a TextBox marks the click handled
    /// while placing the caret, so plain handlers never run. Here they run after the caret is
    /// placed, so they can read where the user clicked.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        public new event MouseButtonEventHandler MouseLeftButtonDown
        {
            add { AddHandler(MouseLeftButtonDownEvent, value, true); }
            remove { RemoveHandler(MouseLeftButtonDownEvent, value); }
        }
    }
}
