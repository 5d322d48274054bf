using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ZalroVan.Configurations;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.BL.Ordering
{
    // Model class to represent an actual price of the current cart in a human readable form as
    // a string, i.e. with values and appopriate currency symbols.
    // Also, provides means to update this information (i.e. recalculate actual price).
    // Used as a View Model of the Cart on the Order View and also as a base class on the
    // Download route view.
    internal abstract class CostInformationModel : INotifyPropertyChanged
    {
        private bool _isCalculatingCost;
        private string _costString;
        protected string _currency;
        protected IEnumerable<GroupForOrderView> _groups;

        protected CostInformationModel()
        {
            RecalculateCostCommand = new DelegateCommand(Recalculate);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Public members

        public ICommand RecalculateCostCommand { get; private set; }

        // Flag that indicates, that it's possible to calculate cost of current cart (according to
        // actual connection mode).
        public bool IsCostAvailable
        {
            // Read on every access. A change of mode raises no notification here.
            get { return CurrentConfiguration.Instance.Mode != ApplicationWorkingMode.Offline; }
        }

        // Flag that indicates that actual cost computation process is started and not yet completed.
        public bool IsCalculatingCost
        {
            get { return _isCalculatingCost; }
            set
            {
                if (_isCalculatingCost != value)
                {
                    _isCalculatingCost = value;
                    RaisePropertyChanged();
                }
            }
        }

        // String representation of actual cost of the cart (including symbol of the current
        // currency). String.Empty if cost is not available (IsCostAvailable == false).
        public string CostString
        {
            get { return _costString; }
            private set
            {
                if (string.CompareOrdinal(_costString, value) == 0)
                    return;
                _costString = value;
                RaisePropertyChanged();
            }
        }

        public void UpdateValues()
        {
            // Clears to null, not to String.Empty.
            CostString = null;
        }

        #endregion

        private void Recalculate(object parameter)
        {
            List<ProductForOrderViewModel> productsViewModels;

            try
            {
                // Without groups nothing happens, and IsCalculatingCost is left untouched.
                if (_groups == null)
                    return;
                // Products are gathered on the calling thread before the task starts, so later
                // group changes do not affect this run.
                productsViewModels = new List<ProductForOrderViewModel>();
                foreach (var @group in _groups)
                {
                    productsViewModels.AddRange(@group.Products);
                }
                // Repeated commands while a run is active start more runs. Whichever finishes last
                // sets CostString.
                IsCalculatingCost = true;
                new Task(() =>
                {
                    try
                    {
                        var cost = 0.0;
                        foreach (var productViewModel in productsViewModels)
                        {
                            // Unlicensed products always count; expiring ones count unless
                            // excluded. A missing price adds 0. Example: unlicensed 10, expiring
                            // 3, excluded expiring 5 gives 13.
                            if (productViewModel.Status == ProductForOrderViewModel.ProductStatus.Unlicensed
                                || (productViewModel.IsExpiring
                                    && productViewModel.Status != ProductForOrderViewModel.ProductStatus.ExcludedFromOrder))
                            {
                                cost += productViewModel.Price ?? 0;
                            }
                        }
                        // that's a very strange code, as it emulates waiting of complex calculation
                        Thread.Sleep(new Random(DateTime.Now.Millisecond).Next(2000, 4000));

                        // The "0.##" format drops zero decimals: 13.0 gives "13" followed by the
                        // currency. An empty cart gives "0" with no currency. This is set on the
                        // worker thread, so its notification is raised there.
                        CostString = productsViewModels.Count > 0
                            ? $"{cost:0.##} {_currency}"
                            : "0";

                        IsCalculatingCost = false;
                    }
                    catch
                    {
                        // show no cost if cannot calculate
                        IsCalculatingCost = false;
                    }
                }).Start();
            }
            catch (Exception)
            {
                // show no cost if cannot calculate
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
