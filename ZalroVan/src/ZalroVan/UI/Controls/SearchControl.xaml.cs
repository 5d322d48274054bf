/*
 * Code-behind of a search box control. The two-way Text property carries the search text to and
 * from the bound view model. Releasing Enter or F3 in the box runs the bound FindNextCommand with
 * a null parameter, but only when a command is bound and it can run. Watermark defaults to
 * "Search".
 */
namespace ZalroVan.UI.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// A search box with a "Find next" button: Text is the search text (bound both ways), and the
    /// button, Enter and F3 run FindNextCommand.
    /// </summary>
    public partial class SearchControl : UserControl
    {
        /// <summary>
        /// Null by default. BindsTwoWayByDefault lets a plain binding in XAML write the typed text
        /// back without Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text",
            typeof(string), typeof(SearchControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty FindNextCommandProperty = DependencyProperty.Register("FindNextCommand",
            typeof(ICommand), typeof(SearchControl));

        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register("Watermark",
            typeof(string), typeof(SearchControl), new PropertyMetadata("Search"));

        public SearchControl()
        {
            InitializeComponent();
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ICommand FindNextCommand
        {
            get { return (ICommand)GetValue(FindNextCommandProperty); }
            set { SetValue(FindNextCommandProperty, value); }
        }

        public string Watermark
        {
            get { return (string)GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }

        private void OnSearchBoxKeyUp(object sender, KeyEventArgs e)
        {
            // This runs on KeyUp, so holding F3 gives one search per release rather than
            // auto-repeat. CanExecute is checked here because Execute is called directly.
            if ((e.Key == Key.Return || e.Key == Key.F3) && FindNextCommand != null && FindNextCommand.CanExecute(null))
            {
                FindNextCommand.Execute(null);
            }
        }
    }
}
