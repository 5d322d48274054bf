using System;
using System.Windows;
using System.Windows.Input;

namespace ZalroVan.UI.Controls {
    /// <summary>
    /// Interaction logic for MessageBoxEx.xaml
    /// </summary>
    public partial class MessageBoxEx {
        /// <summary>
        /// Displays a MessageBoxEx. This method takes care of starting it on the dispatcher if necessary
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        /// <param name="messageBoxExButton"></param>
        /// <param name="iconType"></param>
        /// <param name="action"></param>
        /// <param name="owner">if null, the main window will be used</param>
        public static void ShowDialog(string message, string caption = "",
                                         MessageBoxExButton messageBoxExButton = MessageBoxExButton.Ok, IconType iconType = IconType.None,
                                         OnClosedAction action = null, Window owner = null) {
            // Re-invoke on the GUI thread if needed.
            if (!Application.Current.CheckAccess()) {
                // BeginInvoke returns at once, so the off-thread caller never blocks and gets the
                // answer only through the callback.
                Application.Current.Dispatcher.BeginInvoke((Action)(() => ShowDialog(message, caption, messageBoxExButton, iconType, action, owner)));
                return;
            }
            // The caption and message arguments are passed in swapped order, matching the
            // constructor's signature.
            MessageBoxEx box = new MessageBoxEx(caption, message, messageBoxExButton, iconType, owner);
            // ResultButton is set only by the button handlers, so any close that did not come from
            // a button is cancelled.
            box.Closing += (sender, args) => {
                    if (!box.ResultButton.HasValue) {
                        // if the window was closed via Esc, deny it
                        args.Cancel = true;
                    }
                };
            box.Closed += (sender, args) => {
                    // if the window was closed without a button, return Ok or Cancel depending on the dialog result
                    if (!box.ResultButton.HasValue) {
                        box.ResultButton = box.DialogResult.GetValueOrDefault() ? Buttons.Ok : Buttons.Cancel;
                    }
                    if (null != action) {
                        // Someone called this as a static method, and needs a callback when the result of this messagebox is shown.
                        action(box.ResultButton.Value);
                        // Cleared so the callback runs at most once for this dialog.
                        action = null;
                    }
                };
            box.ShowDialog();
        }

        /// <summary>
        /// Stays null until a button is clicked.
        /// </summary>
        public Buttons? ResultButton { get; private set; }

        public enum IconType {
            None,
            Info,
            Error,
            Confirm
        }

        public enum MessageBoxExButton {
            Ok,
            OkCancel,
            YesNoCancel,
            YesNo
        }

        /// <summary>
        /// Closed event callback, for when you want to call this class as a static helper
        /// </summary>
        /// <param name="button"></param>
        public delegate void OnClosedAction(Buttons button);

        public enum Buttons {
            Ok,
            Cancel,
            No,
            // The Yes button of the Yes/No layouts is the relabelled OK button.
            Yes = Ok
        }

        public MessageBoxEx(string caption, string message, MessageBoxExButton messageBoxExButton = MessageBoxExButton.Ok, IconType iconType = IconType.None, Window owner = null) {
            InitializeComponent();

            // An owner is needed for WindowStartupLocation="CenterOwner" to take effect.
            Owner = owner ?? Application.Current.MainWindow;

            MouseDown += Window_MouseDown;
            
            switch (iconType) {
                case IconType.Info:
                    InfoIcon.Visibility = Visibility.Visible;
                    break;
                case IconType.Error:
                    ErrorIcon.Visibility = Visibility.Visible;
                    break;
                case IconType.Confirm:
                    QuestionIcon.Visibility = Visibility.Visible;
                    break;
            }

            switch (messageBoxExButton) {
                case MessageBoxExButton.Ok:
                    OKButton.IsDefault = true;
                    break;
                case MessageBoxExButton.OkCancel:
                    CancelButton.Visibility = Visibility.Visible;
                    // Enter picks Cancel here, not OK, so an accidental Enter keypress takes the
                    // cautious choice.
                    CancelButton.IsDefault = true;
                    break;
                case MessageBoxExButton.YesNoCancel:
                    // The relabelled Yes button still reports Buttons.Ok.
                    OKButton.Content = "Yes";
                    NoButton.Visibility = Visibility.Visible;
                    CancelButton.Visibility = Visibility.Visible;
                    CancelButton.IsDefault = true;
                    break;
                case MessageBoxExButton.YesNo:
                    OKButton.Content = "Yes";
                    NoButton.Visibility = Visibility.Visible;
                    // Enter defaults to No in the Yes/No layout.
                    NoButton.IsDefault = true;
                    // Hidden keeps Cancel's layout space, whereas Collapsed would remove it.
                    CancelButton.Visibility = Visibility.Hidden;
                    break;
            }

            Caption.Text = caption;
            TextBlock.Text = message;
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e) {
            // Only the left button starts a window drag
            if (MouseButton.Left == e.ChangedButton) {
                // DragMove throws if the left button is not pressed, hence the button check above.
                DragMove();
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e) {
            // ResultButton must be set before DialogResult, because setting DialogResult closes
            // the window and the Closing handler checks ResultButton.
            ResultButton = Buttons.Ok;
            DialogResult = true;
        }

        private void NoButton_Click(object sender, RoutedEventArgs e) {
            ResultButton = Buttons.No;
            DialogResult = false;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e) {
            ResultButton = Buttons.Cancel;
            DialogResult = false;
        }
    }
}
