/*
 * Shows a news text with a link. Clicking the link starts a process for its URI, and closing the
 * panel turns off the news flag in the shared configuration.
 */
using ZalroVan.Configurations;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Interaction logic for NewsPanel.xaml
    /// </summary>
    public partial class NewsPanel
    {
        /// <summary>
        /// The XAML content's DataContext is set to the panel itself, so its bindings read NewsText
        /// and NewsUrl directly.
        /// </summary>
        public NewsPanel()
        {
            InitializeComponent();
            (Content as FrameworkElement).DataContext = this;
        }

        /// <summary>
        /// Gets or sets the news text.
        /// </summary>
        public string NewsText
        {
            get { return (string)GetValue(NewsTextProperty); }
            set { SetValue(NewsTextProperty, value); }
        }

        public string NewsUrl
        {
            get { return (string)GetValue(NewsUrlProperty); }
            set { SetValue(NewsUrlProperty, value); }
        }

        public static readonly DependencyProperty NewsTextProperty = DependencyProperty.Register("NewsText",
            typeof(string), typeof(NewsPanel));

        /// <summary>
        /// NewsUrl defaults to an empty string; NewsText has no default metadata, so it starts as
        /// null.
        /// </summary>
        public static readonly DependencyProperty NewsUrlProperty = DependencyProperty.Register("NewsUrl",
            typeof(string), typeof(NewsPanel), new PropertyMetadata(string.Empty));

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starts a process for the link's absolute URI and marks the event handled.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Only the configuration flag changes here; this method does not hide the panel
            // itself.
            CurrentConfiguration.Instance.CurrentNews.ShowNews = false;
        }
    }
}
