/*
 * Holds one process-wide set of application state: working mode, map mode, current user, color
 * table, news, the file cache and per-feature state objects for weather, piracy, contingency tools
 * and settings tools. The setters for Mode, MapModeType, UserObjectsVisualStateInformation,
 * ColorTable and CurrentUser raise PropertyChanged so bound views update. The map mode and user
 * objects state setters also persist the new value through UserConfigurationManager. Initialize
 * rebuilds the feature states, recreates the cache from the stored user configuration and, unless
 * offline, starts a background news fetch. The permission properties are computed on each read
 * from Mode and CurrentUser.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using ZalroVan.AccountManagement;
using ZalroVan.BL;
using FileCache;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// Contains all visual states of the application.
    /// </summary>    
    class CurrentConfiguration : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Stays null until Initialize runs, as does _contingencyToolsState.
        /// </summary>
        private ProductCatalogVisualState _productCatalogVisualState;

        /// <summary>
        /// These initializers give usable objects before Initialize runs, and Initialize then
        /// replaces each of them with a fresh instance.
        /// </summary>
        private WeatherState _weatherState = new WeatherState();
        private WeatherState _weatherStateNew = new WeatherState();
        private PiracyState _piracyState = new PiracyState();
        private ContingencyToolsState _contingencyToolsState;
        private SettingsToolsState _settingsToolsState = new SettingsToolsState();

        private ApplicationWorkingMode _applicationWorkingMode;

        private MapModeType _mapModeType = MapModeType.Political;

        private UserObjectsVisualStateInfo _userObjectsVisualStateInformation;

        private IColorTable _colorTable = new ColorTableForAerialMode();

        private NewsModel _currentNews = new NewsModel();

        private IUserInfo _userInfo;

        private FileCache.FileCache _cache;

        /// <summary>
        /// Created once by the static initializer, and the private constructor keeps any other
        /// instance from being made.
        /// </summary>
        private static readonly CurrentConfiguration Configuration = new CurrentConfiguration();

        private readonly string _filePathInfix = @"TELROVEL\Navtracker\";
        private readonly string _folderName = "Cache";

        private UserManualModel _manualModel = new UserManualModel();
        #endregion

        private CurrentConfiguration()
        {
        }

        #region Properties
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static CurrentConfiguration Instance
        {
            get
            {
                return Configuration;
            }
        }

        public ApplicationWorkingMode Mode
        {
            get { return _applicationWorkingMode; }
            set
            {
                if (_applicationWorkingMode == value)
                    return;

                _applicationWorkingMode = value;
                RaisePropertyChanged("Mode");
            }
        }

        public MapModeType MapModeType
        {
            get { return _mapModeType; }
            set
            {
                // The value is saved only when it actually changes, and listeners are notified
                // before the save.
                if (_mapModeType != value)
                {
                    _mapModeType = value;
                    RaisePropertyChanged("MapModeType");
                    UserConfigurationManager.Instance.SaveMapMode(_mapModeType);
                }
            }
        }

        public UserObjectsVisualStateInfo UserObjectsVisualStateInformation
        {
            get { return _userObjectsVisualStateInformation; }
            set
            {
                if (_userObjectsVisualStateInformation != value)
                {
                    _userObjectsVisualStateInformation = value;
                    RaisePropertyChanged("UserObjectsVisualStateInformation");
                    UserConfigurationManager.Instance.SaveUserObjectsVisualState(_userObjectsVisualStateInformation);
                }
            }
        }

        public NewsModel CurrentNews
        {
            get
            { return _currentNews; }
            // Unlike the other setters, replacing the news model raises no PropertyChanged, so
            // bindings to CurrentNews keep the old object.
            set { _currentNews = value; }
        }

        public ProductCatalogVisualState ProductCatalogVisualState
        {
            get { return _productCatalogVisualState; }
        }

        public WeatherState WeatherState
        {
            get { return _weatherState; }
        }

        public WeatherState WeatherStateNew
        {
            get { return _weatherStateNew; }
        }

        public PiracyState PiracyState
        {
            get { return _piracyState; }
        }

        public ContingencyToolsState ContingencyToolsState
        {
            get { return _contingencyToolsState; }
        }

        public SettingsToolsState SettingsToolsState
        {
            get { return _settingsToolsState; }
        }

        public FileCache.FileCache GlobalCache
        {
            get { return _cache; }
        }

        public IColorTable ColorTable
        {
            get
            {
                return _colorTable;
            }
            set
            {
                _colorTable = value;
                RaisePropertyChanged("ColorTable");
            }
        }
        public bool IsTestingMode
        {
            get { return false; }
        }

        public bool IsReloadFleetAvailable
        {
            get
            {
                // A missing user or a guest never gets fleet reload, whatever the mode.
                if (CurrentUser == null || CurrentUser.IsGuest) 
                    return false;

                // For example, a user who is neither admin nor sales gets true only in
                // LowBandwidth and false when Online. An admin or sales user gets true in every
                // mode except Offline.
                return (!CurrentUser.IsAdmin && !CurrentUser.IsSales && Mode == ApplicationWorkingMode.LowBandwidth)
                       || ((CurrentUser.IsAdmin || CurrentUser.IsSales) && Mode != ApplicationWorkingMode.Offline);
            }
        }

        public bool IsUserImpersonatingAllowed
        {
            get
            {
                // Needs the full-bandwidth online mode and an admin user.
                return Mode == ApplicationWorkingMode.Online && CurrentUser != null && CurrentUser.IsAdmin;
            }
        }

        public bool IsUserManagmentAllowes
        {
            get
            {
                return CurrentUser != null && CurrentUser.CanEditUser;
            }
        }

        public bool IsDorvinoDisclaimerHasBeenShown { get; set; }

        /// <summary>
        /// The span is negative, so adding it to a moment gives the moment seven days earlier, for
        /// example now plus this span is one week ago.
        /// </summary>
        public TimeSpan DefaultVesselTrackPeriod { get { return new TimeSpan(-7, 0, 0, 0); } }

        public IUserInfo CurrentUser
        {
            get { return _userInfo; }
            set
            {
                // Assigning the same reference again raises nothing.
                if (_userInfo == value) return;
                _userInfo = value;
                RaisePropertyChanged("CurrentUser");
            }
        }

        public UserManualModel UserManualModel
        {
            get { return _manualModel; }
        }
        #endregion

        #region Public methods
        public void Initialize()
        {
            // The old contingency state was built with a reference to this instance, so it is
            // uninitialized before it is replaced.
            if (_contingencyToolsState != null)
                _contingencyToolsState.Uninitialize();

            // PiracyState restores saved filters only when CurrentUser is set and has the piracy
            // overlay enabled. Assigning CurrentUser before calling Initialize therefore lets the
            // new piracy state pick up the stored flags.
            _productCatalogVisualState = new ProductCatalogVisualState();
            _weatherState = new WeatherState();
            _weatherStateNew = new WeatherState();
            _piracyState = new PiracyState();
            _contingencyToolsState = new ContingencyToolsState(this);
            _settingsToolsState = new SettingsToolsState();
            _colorTable = new ColorTableForAerialMode();
            IsDorvinoDisclaimerHasBeenShown = false;

            // Each call builds a new cache object, and GlobalCache returns that new object
            // afterwards.
            InitializeCache();

            // The task is started but not awaited, so Initialize returns before the news arrive
            // and the fetch runs off the calling thread.
            if (Mode != ApplicationWorkingMode.Offline)
                new System.Threading.Tasks.Task(() => CurrentNews.GetLatestNews()).Start();
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(
            [CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local means a listener that unsubscribes between the check
            // and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }



        private string GetCacheFolderPath()
        {
            // Gives LocalApplicationData, then the infix, then the Cache folder. The infix is a
            // relative path, so Path.Combine appends it instead of replacing the root.
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                _filePathInfix, _folderName);
        }

        private void InitializeCache()
        {
            _cache = new FileCache.FileCache(GetCacheFolderPath());

            // With no stored user configuration there is no key, so the cache is set up with -1
            // and no compression. Otherwise it gets the fixed first argument, Gzip compression and
            // the stored encryption key.
            UserConfiguration userConfiguration = UserConfigurationStorage.Instance.GetUserConfiguration();

            if(userConfiguration == null)
            {
                _cache.Initialize(-1, FileCache.CompressionType.None);
                return;
            }
            _cache.Initialize(52428800, FileCache.CompressionType.Gzip, userConfiguration.CacheEncryptionKey);
        }
    }
}
