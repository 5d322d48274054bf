/*
 * Builds the view model for one news notification. The constructor stores the completion command,
 * creates the close command, then fills the title and content once from the supplied item. The
 * item's Content bytes are read as RTF into a FlowDocument inside a scrolling viewer, and that
 * viewer is added to the grid exposed through ContentGrid. Title and ContentGrid raise
 * PropertyChanged only when their value really changes. Closing runs the completion command with
 * false.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.Derived;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models.Notifications
{
    // ReSharper disable once InconsistentNaming
    internal class NewsItemFullInfoViewModel : INotifyPropertyChanged
    {
        private string _title;
        /// <summary>
        /// The grid exists before Initialize runs, so the RTF viewer goes into this instance; a
        /// grid assigned later does not contain that viewer.
        /// </summary>
        private Grid _contentGrid = new Grid();

        readonly ICommand _completeActionCommand;

        public event PropertyChangedEventHandler PropertyChanged;

        public NewsItemFullInfoViewModel(NewsItemFullInfo newsItemFullInfo, ICommand completeActionCommand)
        {
            _completeActionCommand = completeActionCommand;
            CloseCommand = new DelegateCommand(Close);
            Initialize(newsItemFullInfo);
        }

        public ICommand CloseCommand { get; }

        /// <summary>
        /// Gets the title of a notification
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                // Ordinal comparison treats null and "" as different, so a change from null to ""
                // still raises the event.
                if (string.CompareOrdinal(_title, value) != 0)
                {
                    _title = value;
                    RaisePropertyChanged();
                }
            }
        }

        public Grid ContentGrid
        {
            get { return _contentGrid; }
            set
            {
                // Only a different Grid instance triggers notification; adding or removing
                // children of the current grid does not.
                if (ReferenceEquals(_contentGrid, value) == false)
                {
                    _contentGrid = value;
                    RaisePropertyChanged();
                }
            }
        }

        // ------------------------------------------------------
        #region Private functions
        // **********************************************************************

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Initialize(NewsItemFullInfo newsItemFullInfo)
        {
            // With a null item, Title stays null and the grid stays empty.
            if (newsItemFullInfo == null)
                return;

            Title = !string.IsNullOrEmpty(newsItemFullInfo.Title)
                ? newsItemFullInfo.Title
                : "<unknown>";

            if (newsItemFullInfo.Content != null)
            {
                try
                {
                    var viewer = new FlowDocumentScrollViewer
                    {
                        HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                        VerticalScrollBarVisibility = ScrollBarVisibility.Auto
                    };
                    var document = new FlowDocument();
                    var textRange = new TextRange(document.ContentStart, document.ContentEnd);
                    // If the bytes cannot be parsed as RTF, the exception is caught below and no
                    // viewer is added.
                    textRange.Load(new MemoryStream(newsItemFullInfo.Content), DataFormats.Rtf);
                    // This collapsed menu replaces the document's default context menu, so
                    // right-clicking shows no visible menu.
                    document.ContextMenu = new ContextMenu {Visibility = Visibility.Collapsed};
                    viewer.Document = document;
                    ContentGrid.Children.Add(viewer);
                }
                catch (Exception)
                {}
            }
        }

        private void Close(object parameter)
        {
            // A null completion command makes closing do nothing.
            _completeActionCommand?.Execute(false);
        }

        // **********************************************************************
        #endregion
    }
}
