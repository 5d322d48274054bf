using System.ComponentModel;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// Known state of the connections to the map data servers. The map modes controller falls back
    /// from the nautical (ESRI) map while that server is slow or unreachable.
    /// </summary>
    class ConnectionStatusesStorage : INotifyPropertyChanged
    {
        private bool _isEsriDataServerConnectionSlowOrAbsent;

        private ConnectionStatusesStorage()
        {
        }

        public static ConnectionStatusesStorage Instance { get; } = new ConnectionStatusesStorage();

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsEsriDataServerConnectionSlowOrAbsent
        {
            get { return _isEsriDataServerConnectionSlowOrAbsent; }
            set
            {
                if (_isEsriDataServerConnectionSlowOrAbsent == value)
                    return;

                _isEsriDataServerConnectionSlowOrAbsent = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEsriDataServerConnectionSlowOrAbsent)));
            }
        }
    }
}
