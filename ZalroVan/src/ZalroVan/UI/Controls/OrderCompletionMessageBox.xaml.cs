using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Interaction logic for OrderCompletionMessageBox.xaml
    /// </summary>
    public partial class OrderCompletionMessageBox : Window, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Implementation
        /// <summary>
        /// occurs when any of the properties on this view model changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        private string _message;
        private bool _isSendOrderDetails;
        private bool _isSendChartUpdateCommand;
        private bool _isChartUpdateCommandVisible;

        public OrderCompletionMessageBox()
        {
            // Owner must be set before the window is shown so CenterOwner can center it over the
            // main window.
            Owner = Application.Current.MainWindow;
            InitializeComponent();
        }

        /// <summary>
        /// Message for the operator of the vehicle
        /// </summary>
        public string Message
        {
            get { return _message; }
            set
            {
                // Ordinal comparison treats two nulls as equal, so PropertyChanged is raised only
                // on a real change.
                if (string.CompareOrdinal(_message, value) != 0)
                {
                    _message = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Is Send order details before confirming
        /// </summary>
        public bool IsSendOrderDetails
        {
            get { return _isSendOrderDetails; }
            set
            {
                if (_isSendOrderDetails != value)
                {
                    _isSendOrderDetails = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Is Request for updated charts
        /// </summary>
        public bool IsSendChartUpdateCommand
        {
            get { return _isSendChartUpdateCommand; }
            set
            {
                if (_isSendChartUpdateCommand != value)
                {
                    _isSendChartUpdateCommand = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Is To show the update chart checkbox
        /// </summary>
        public bool IsChartUpdateCommandVisible
        {
            get { return _isChartUpdateCommandVisible; }
            set
            {
                if (_isChartUpdateCommandVisible != value)
                {
                    // False collapses the chart checkbox, but IsSendChartUpdateCommand keeps
                    // whatever value it already had.
                    _isChartUpdateCommandVisible = value;
                    RaisePropertyChanged();
                }
            }
        }

        #region Private Methods
        /// <summary>
        /// This method notifies that a particular property value on the view model has been changed
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName supplies the property name that the XAML bindings listen for.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With WindowStyle None there is no title bar, so the header border is the only drag
            // handle.
            DragMove();
        }

        private void OnOkButtonClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window, and it is only allowed when the window was
            // opened with ShowDialog.
            DialogResult = true;
        }
        #endregion
    }
}
