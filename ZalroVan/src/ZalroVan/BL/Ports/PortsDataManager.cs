/*
 * Loads the port list once on a background thread and publishes it through change-notifying
 * properties. Initialize raises IsInitializing, runs the loader on the thread pool, stores the
 * result in Ports from that worker thread, then queues the caller's callback on the WPF dispatcher
 * and clears IsInitializing there, after the callback has run.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ZalroVan.BL.Ports
{
    internal class PortsDataManager : INotifyPropertyChanged
    {
        private bool _isInitializing;
        private System.Collections.Generic.List<Port> _ports;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsInitializing
        {
            get { return _isInitializing; }
            set
            {
                if (_isInitializing != value)
                {
                    _isInitializing = value;
                    RaisePropertyChanged();
                }
            }
        }

        public void Initialize(System.Action callback)
        {
            // Once Ports is set, later calls return here without invoking the callback.
            if (Ports != null)
                return;
            IsInitializing = true;
            Task.Run(() =>
            {
                var loader = new PortDataLoader();
                var ports = loader.LoadPorts();
                // This assignment runs on the worker thread, so any PropertyChanged handlers for
                // Ports run there too.
                Ports = ports;
                // BeginInvoke only queues the work on the UI thread, so the task can finish before
                // the callback runs.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    callback?.Invoke();
                    IsInitializing = false;
                }));
            });
        }

        public System.Collections.Generic.List<Port> Ports
        {
            get { return _ports; }
            set
            {
                if (_ports != value)
                {
                    _ports = value;
                    RaisePropertyChanged();
                }
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
