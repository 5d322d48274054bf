using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Information on the NAV synchronization
    /// </summary>
    public class NavSyncInformationViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private int _navBoxUpdateMaxSize;
        /// <summary>
        /// Temp member to improve the GUI handling - updateDataMaxSize in Megabtes
        /// </summary>
        public int NavBoxUpdateMaxSize
        {
            get { return _navBoxUpdateMaxSize; }
            set
            {
                // Notify only on an actual change, so setting the same value again does not
                // re-fire bindings.
                if (_navBoxUpdateMaxSize != value)
                {
                    _navBoxUpdateMaxSize = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        /// <summary>
        /// Convert DataUpdateMaxSize to megabytes, using 0 if it is null.
        /// </summary>
        public void SetDefaultNavBoxUpdateMaxSize()
        {
            // Integer division by 1,048,576 truncates to whole megabytes. For example, 5,242,880
            // bytes gives 5, 1,048,575 gives 0, and a null size gives 0. The value goes through
            // the setter, so bound views are notified only when the result differs.
            NavBoxUpdateMaxSize = DataUpdateMaxSize.GetValueOrDefault() / (1024 * 1024);
        }
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public NavSyncInformationViewModel()
        {
        }

        /// <inheritdoc />
        /// <param name="dataUpdateMaxSize">maximum size of data to transmit</param>
        /// <param name="navSyncs">descrition of the nav to synchronization</param>
        public NavSyncInformationViewModel(int? dataUpdateMaxSize = default(int?), IList<NavSyncViewModel> navSyncs = default(IList<NavSyncViewModel>))
        {
            // Assigning the byte size does not update NavBoxUpdateMaxSize. Call
            // SetDefaultNavBoxUpdateMaxSize afterwards to bring the megabyte value in line.
            DataUpdateMaxSize = dataUpdateMaxSize;
            NavSyncs = navSyncs;
        }

        /// <summary>
        /// maximum size of data to transmit
        /// </summary>
        [JsonProperty(PropertyName = "dataUpdateMaxSize")]
        public int? DataUpdateMaxSize { get; set; }

        /// <summary>
        /// description of the nav to synchronization
        /// </summary>
        [JsonProperty(PropertyName = "navSyncs")]
        public IList<NavSyncViewModel> NavSyncs { get; set; }
    }
}
