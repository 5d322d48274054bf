/*
 * Holds the on/off flags of several map tool panels plus the map grid colour, and raises
 * PropertyChanged for binding only when a value actually changes. The constructor subscribes to
 * the given configuration's PropertyChanged and then loads five of the flags from the stored user
 * configuration. Those five setters also persist every change through UserConfigurationManager, so
 * the loading step itself can trigger saves. The grid colour is refreshed only when the
 * configuration reports a ColorTable change. Uninitialize detaches the handler and drops the
 * configuration reference.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;


namespace ZalroVan.Configurations
{
    /// <summary>
    /// State of contingency tools. Each time when application starts, it will be initliazed with <see cref="ZalroVan.UserConfiguration"/>s values.
    /// </summary>
    class ContingencyToolsState : INotifyPropertyChanged 
    {
        #region Public Events
        /// <summary>
        /// Raised by RaisePropertyChanged with the name of the property whose value changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Public Methods

        #region Constructor

        public ContingencyToolsState(CurrentConfiguration configuration)
        {
            // Once subscribed, the configuration holds a reference to this instance until
            // Uninitialize removes the handler.
            configuration.PropertyChanged += OnConfigurationPropertyChanged;

            _configuration = configuration;

            // Does not set MapGridColor, which keeps its default Color value until the first
            // ColorTable notification arrives.
            InitializeStates();
        }

        #endregion

        /// <summary>
        /// Intended to be called once per instance, because it clears _configuration, which the
        /// unsubscribe line dereferences.
        /// </summary>
        public void Uninitialize()
        {
            _configuration.PropertyChanged -= OnConfigurationPropertyChanged;
            _configuration = null;
        }

        #region Properties

        #region IsErblOn

        /// <summary>
        /// Gets or sets a value indicating whether erbl is on
        /// </summary>
        public bool IsErblOn
        {
            get
            {
                return _isErblOn;
            }
            set
            {
                // The equality guard means assigning the current value raises no event, and in the
                // persisting setters below it also skips the save.
                if (_isErblOn != value)
                {
                    _isErblOn = value;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion

        #region IsMessurementToolOn

        /// <summary>
        /// Gets or sets a value indicating whether messurement tool is on
        /// </summary>
        public bool IsMessurementToolOn
        {
            get
            {
                return _isMessurementToolOn;
            }
            set
            {
                if (_isMessurementToolOn != value)
                {
                    _isMessurementToolOn = value;
                    RaisePropertyChanged();
                }
            }

        }

        #endregion

        #region IsMapScaleIndicatorOn

        /// <summary>
        /// Gets or sets a value indicating whether map scale indicator is on
        /// </summary>
        public bool IsMapScaleIndicatorOn
        {
            get
            {
                return _isMapScaleIndicatorOn;
            }
            set
            {
                if (_isMapScaleIndicatorOn != value)
                {
                    _isMapScaleIndicatorOn = value;
                    RaisePropertyChanged();

                    // This setter also runs from InitializeStates. Because the field starts false,
                    // a stored false value causes no save, while a stored true value is written
                    // straight back.
                    UserConfigurationManager.Instance.SaveMapScaleIndicatorState(_isMapScaleIndicatorOn);
                }
            }

        }

        #endregion

        #region IsShowCatalog

        /// <summary>
        /// Gets or sets a value indicating whether show catalog is on
        /// </summary>
        public bool IsShowCatalog
        {
            get
            {
                return _isShowCatalog;
            }
            set
            {
                if (_isShowCatalog != value)
                {
                    _isShowCatalog = value;
                    RaisePropertyChanged();
                }
            }

        }

        #endregion

        #region IsCursorPositionOn

        /// <summary>
        /// Gets or sets a value indicating whether cursor position is on
        /// </summary>
        public bool IsCursorPositionOn
        {
            get
            {
                return _isCursorPositionOn;
            }
            set
            {
                if (_isCursorPositionOn != value)
                {
                    _isCursorPositionOn = value;
                    RaisePropertyChanged();

                    UserConfigurationManager.Instance.SaveCursorPositionPanelState(_isCursorPositionOn);
                }
            }

        }

        #endregion

        #region IsGoToPositionOn

        /// <summary>
        /// Gets or sets a value indicating whether go to position is on
        /// </summary>
        public bool IsGoToPositionOn
        {
            get
            {
                return _isGoToPositionOn;
            }
            set
            {
                if (_isGoToPositionOn != value)
                {
                    _isGoToPositionOn = value;
                    RaisePropertyChanged();

                    UserConfigurationManager.Instance.SaveGoToPositionPanelState(_isGoToPositionOn);
                }
            }
        }

        #endregion

        #region IsLatLonGridOn

        /// <summary>
        /// Gets or sets a value indicating whether latitude and longitude grid is on
        /// </summary>
        public bool IsLatLonGridOn
        {
            get
            {
                return _isLatLonGridOn;
            }
            set
            {
                if (_isLatLonGridOn != value)
                {
                    _isLatLonGridOn = value;
                    RaisePropertyChanged();

                    UserConfigurationManager.Instance.SaveLatLonGridVisibilityState(_isLatLonGridOn);
                }
            }
        }

        #endregion

        #region MapGridColor

        public Color MapGridColor
        {
            get
            {
                return _mapGridColor;
            }
            // Only OnConfigurationPropertyChanged changes this value, so callers can read the
            // colour but never set it.
            private set
            {
                if (_mapGridColor != value)
                {
                    _mapGridColor = value;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion

        #region IsSearchPort

        /// <summary>
        /// Gets or sets a value indicating whether search port search box is on
        /// </summary>
        public bool IsSearchPort
        {
            get
            {
                return _isSearchPort;
            }
            set
            {
                if (_isSearchPort != value)
                {
                    _isSearchPort = value;
                    RaisePropertyChanged();

                    UserConfigurationManager.Instance.SaveSearchPortPanelState(_isSearchPort);
                }
            }
        }

        #endregion

        #region RaisePropertyChanged

        /// <summary>
        /// CallerMemberName fills in the calling property's name, for example "IsLatLonGridOn".
        /// Copying the delegate to a local first means the null check and the invocation use the
        /// same handler list, even if a subscriber detaches in between.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #endregion

        #endregion

        #region Private Methods

        #region InitializeStates

        private void InitializeStates()
        {
            var userConfiguration = UserConfigurationStorage.Instance.GetUserConfiguration();
            // With no stored configuration, every flag stays false and nothing is saved.
            if (userConfiguration == null)
            {
                return;
            }

            // Each assignment goes through its public setter, so a loaded value that differs from
            // false raises PropertyChanged and a save call, in the order listed here.
            IsMapScaleIndicatorOn = userConfiguration.IsMapScaleIndicatorVisible;
            IsCursorPositionOn = userConfiguration.IsCursorPositionPanelVisible;
            IsGoToPositionOn = userConfiguration.IsGoToPositionPanelVisible;
            IsLatLonGridOn = userConfiguration.IsLatLonGridVisible;
            IsSearchPort = userConfiguration.IsSearchPortPanelVisible;
        }

        private void OnConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only an exact, case-sensitive match on "ColorTable" is handled. Notifications for
            // any other property are ignored.
            if("ColorTable" == e.PropertyName)
            {
                // Looks up the colour assigned to FeatureType.MapGrid. The private setter raises
                // PropertyChanged only when this colour differs from the current one.
                MapGridColor = _configuration.ColorTable.GetColor(FeatureType.MapGrid);
            }
        }

        #endregion

        #endregion

        #region Fields & Properties

        /// <summary>
        /// The erbl, measurement tool and catalog flags have no stored counterpart here, so each
        /// starts false and is never persisted.
        /// </summary>
        private bool _isErblOn;

        private bool _isMessurementToolOn;

        private bool _isMapScaleIndicatorOn;

        private bool _isShowCatalog;

        private bool _isCursorPositionOn;

        private bool _isGoToPositionOn;

        private bool _isSearchPort;

        private bool _isLatLonGridOn;

        /// <summary>
        /// Backing field for MapGridColor, written only by the ColorTable handler.
        /// </summary>
        private Color _mapGridColor;

        /// <summary>
        /// Set in the constructor and nulled by Uninitialize. The ColorTable handler reads it, so
        /// the handler must be detached before this is cleared, as Uninitialize does.
        /// </summary>
        private CurrentConfiguration _configuration;

        #endregion
    }
}
