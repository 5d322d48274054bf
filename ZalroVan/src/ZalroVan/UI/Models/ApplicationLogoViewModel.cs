/*
 * Supplies a version label and a customer logo image for data binding. The constructor fills the
 * version text, then loads the logo bytes of the signed-in user's customer on a background task.
 * It builds the image on the application dispatcher, where the setter raises PropertyChanged for
 * bound views. With no current user, or when no logo bytes come back, CustomerLogo stays null.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;

namespace ZalroVan.UI.Models
{
    internal class ApplicationLogoViewModel : INotifyPropertyChanged
    {
        private string _versionText;
        private ImageSource _customerLogo;

        public ApplicationLogoViewModel()
        {
            VersionText = "v." + VersionManager.CurrentVersion;

            Initialize();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string VersionText
        {
            get { return _versionText; }
            set
            {
                // Ordinal comparison means only a real text change notifies, and null against null
                // counts as unchanged.
                if (string.CompareOrdinal(_versionText, value) != 0)
                {
                    _versionText = value;
                    RaisePropertyChanged();
                }
            }
        }

        public ImageSource CustomerLogo
        {
            get { return _customerLogo; }
            private set
            {
                // Assigning the same image instance again raises no notification.
                if (ReferenceEquals(_customerLogo, value))
                {
                    return;
                }
                _customerLogo = value;
                RaisePropertyChanged();
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Initialize()
        {
            // Without a signed-in user no task is started and the logo stays null.
            if (CurrentConfiguration.Instance.CurrentUser == null)
            {
                return;
            }

            // The id is read on the calling thread before the task starts, so the task uses this
            // value.
            int customerId = CurrentConfiguration.Instance.CurrentUser.CustomerId;
            new Task(() =>
            {
                try
                {
                    // A throw from the fetch is caught below and leaves CustomerLogo unchanged.
                    byte[] customerLogoBytes = UserConfigurationManager.Instance.GetCustomerLogo(customerId);
                    if (customerLogoBytes == null)
                    {
                        return;
                    }

                    // Decoding and the property set run on the dispatcher, so PropertyChanged
                    // reaches bindings on the UI thread.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            CustomerLogo = BitmapHelper.LoadImage(customerLogoBytes);
                        }));
                }
                catch (Exception)
                {
                }

            }).Start();
        }
    }
}
