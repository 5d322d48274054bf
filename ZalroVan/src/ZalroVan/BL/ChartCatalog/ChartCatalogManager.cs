/*
 * Keeps one shared, bindable chart catalog and loads it on a background task when its command
 * runs. The command creates a new loader and sets the loading flag. The task then loads the
 * product catalog, wraps it with its date scope in an ExtendedChartCatalog, and also stores it in
 * CatalogHelper. Setters raise PropertyChanged so bound views refresh, and the flag is cleared
 * whether loading succeeds, returns null or throws.
 */
namespace ZalroVan.BL.ChartCatalog {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using global::ProductCatalog;
    using ZalroVan.Auxiliary;
    using ZalroVan.BL.ProductCatalog;
    using ZalroVan.UI.Helpers;
    
    
    internal class ChartCatalogManager: INotifyPropertyChanged {
        
        private ExtendedChartCatalog _chartCatalog;
        
        private bool _isChartCatalogLoading;
        
        private ProductCatalogLoader _productCatalogLoader;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        public System.Windows.Input.ICommand LoadProductCatalogCommand {
            get;
            private set;
        }
        
        public bool IsChartCatalogLoading {
            get {
                return this._isChartCatalogLoading;
            }
            set {
                // Raises only on a real change, so assigning the same value notifies no one.
                if ((this._isChartCatalogLoading != value)) {
                    this._isChartCatalogLoading = value;
                    this.RaisePropertyChanged("IsChartCatalogLoading");
                }
            }
        }
        
        public ProductCatalogLoader ProductCatalogLoader {
            get {
                return this._productCatalogLoader;
            }
            set {
                // Compares by reference, with the object casts bypassing any overloaded equality
                // operator.
                if (((object)this._productCatalogLoader != (object)value)) {
                    this._productCatalogLoader = value;
                    this.RaisePropertyChanged("ProductCatalogLoader");
                }
            }
        }
        
        public ExtendedChartCatalog ChartCatalog {
            get {
                return this._chartCatalog;
            }
            // Unlike the other setters, this raises even when the same instance is assigned again.
            private set {
                this._chartCatalog = value;
                this.RaisePropertyChanged("ChartCatalog");
            }
        }
        
        /// <summary>
        /// Protected, so outside code reaches the manager through the static Instance.
        /// </summary>
        protected ChartCatalogManager() {
            this.LoadProductCatalogCommand = new DelegateCommand(this.LoadProductCatalogInternal);
        }
        
        protected virtual void RaisePropertyChanged([CallerMemberName()] string propertyName = null) {
            // With no subscribers nothing is raised.
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        private void LoadProductCatalogInternal(object parameter) {
            this.ProductCatalogLoader = new ProductCatalogLoader();
            this.IsChartCatalogLoading = true;
            // PropertyChanged for values set inside the task is raised on the task's thread, not
            // the caller's.
            Task loadProductCatalogTask = new Task(() => {
                try {
                    DateTime? scope;
                    scope = null;
                    // If the loader property is null when read here, no load runs and catalog and
                    // scope stay null.
                    global::ProductCatalog.ProductCatalog catalog = this.ProductCatalogLoader?.LoadCatalog(out scope);
                    // A null catalog keeps the previous ChartCatalog and CatalogHelper values.
                    if ((catalog != null)) {
                        this.ChartCatalog = new ExtendedChartCatalog(catalog, scope);
                        CatalogHelper.ProductCatalog = catalog;
                    }
                }
                catch (Exception exception) {
                    // The exception is logged and swallowed, so the task never faults.
                    Logger.Log(Logger.LoggingType.Error, "[ChartCatalogManager.LoadChartCatalog.Task]", string.Empty, exception);
                }
                finally {
                    this.IsChartCatalogLoading = false;
                }
            });
            // Returns without waiting. Running the command again starts a second load, and the
            // first load to finish clears the loading flag.
            loadProductCatalogTask.Start();
        }
        
        public static readonly ChartCatalogManager Instance = new ChartCatalogManager();
    }
}
