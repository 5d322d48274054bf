/*
 * Loads the server's databases, currencies and licensing periods in the background, then quotes
 * products from a file picked in one of three open dialogs. Each quote command builds a
 * QuotationSubModel from the current selections and hands Quote a function that asks the server.
 * Quote runs that function off the UI thread under IsBusy, keeps the sub-model on success and has
 * the dispatcher run ShowResult. ShowResult builds the group views, the cost information and the
 * availability flag, and frames the routes of route files on the map. The report and basket
 * commands then work from Groups, the kept sub-model's parameters and those routes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using ZalroVan.Auxiliary;
using ZalroVan.BL.Ordering;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models.Ordering;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The quotation tool of the extra functions panel: the products of route files, a basket file
    /// or a CSV file, priced for the ENC database, currency and licensing period chosen, one tab
    /// per product group; the quotation report and the basket file are made from the products
    /// shown, with the periods, quantities and exclusions the user set.
    /// </summary>
    internal class QuotationToolViewModel : IExtraFunctionViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Also the corridor width's starting value until the user changes it.
        /// </summary>
        private const double DefaultCorridorWidth = 5;
        /// <summary>
        /// Executed with the bounding box of the quoted routes' waypoints; it may be null, in which
        /// case the map is not moved.
        /// </summary>
        private readonly ICommand _showLocationRectCommand;
        /// <summary>
        /// Sub-model of the last successful quotation, whose QuotationParameters go into the
        /// report. A failed quote leaves the previous one in place.
        /// </summary>
        private QuotationSubModel _quotationSubModel;
        /// <summary>
        /// Routes of the last route-file quotation. Quote clears it at the start of every quote, so
        /// basket and CSV results carry no routes.
        /// </summary>
        private List<RouteFullInfoViewModel> _routes;
        private IList<string> _databases;
        private IList<string> _currencies;
        private IList<int?> _licensingPeriods;
        private string _selectedDatabase;
        private string _selectedCurrency;
        private int? _selectedLicensingPeriod;
        private bool _isPreferPays;
        private double _corridorWidth = DefaultCorridorWidth;
        private List<GroupForOrderView> _groups;
        private string _currency;
        private CostInformationForSelectedProductsModel _costInformation;
        private bool _isNotAvailableProductExists;
        private bool _isBusy;

        public event EventHandler<bool> InitializationCompleted;

        public event PropertyChangedEventHandler PropertyChanged;

        public QuotationToolViewModel(ICommand showLocationRectCommand, ICommand closeCommand)
        {
            _showLocationRectCommand = showLocationRectCommand;
            CloseCommand = closeCommand;
            // The quote commands and the report are disabled while a request runs. Report and save
            // both need a quotation to exist, but saving does not wait on IsBusy.
            QuoteRouteFilesCommand = new DelegateCommand(QuoteRouteFiles, parameter => !IsBusy);
            QuoteBasketFileCommand = new DelegateCommand(QuoteBasketFile, parameter => !IsBusy);
            QuoteCsvFileCommand = new DelegateCommand(QuoteCsvFile, parameter => !IsBusy);
            ShowReportCommand = new DelegateCommand(ShowReport, parameter => !IsBusy && Groups != null);
            SaveBasketFileCommand = new DelegateCommand(SaveBasketFile, parameter => Groups != null);
        }

        public ICommand CloseCommand { get; }

        public ICommand QuoteRouteFilesCommand { get; }

        public ICommand QuoteBasketFileCommand { get; }

        public ICommand QuoteCsvFileCommand { get; }

        public ICommand ShowReportCommand { get; }

        public ICommand SaveBasketFileCommand { get; }

        /// <summary>
        /// The ENC databases, currencies and licensing periods that the server offers.
        /// </summary>
        public IList<string> Databases
        {
            get { return _databases; }
            private set { _databases = value; RaisePropertyChanged(); }
        }

        public IList<string> Currencies
        {
            get { return _currencies; }
            private set { _currencies = value; RaisePropertyChanged(); }
        }

        public IList<int?> LicensingPeriods
        {
            get { return _licensingPeriods; }
            private set { _licensingPeriods = value; RaisePropertyChanged(); }
        }

        public string SelectedDatabase
        {
            get { return _selectedDatabase; }
            set { _selectedDatabase = value; RaisePropertyChanged(); }
        }

        public string SelectedCurrency
        {
            get { return _selectedCurrency; }
            set { _selectedCurrency = value; RaisePropertyChanged(); }
        }

        public int? SelectedLicensingPeriod
        {
            get { return _selectedLicensingPeriod; }
            set { _selectedLicensingPeriod = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// Route quotations prefer products activated for PAYS (Pay-As-You-Sail).
        /// </summary>
        public bool IsPreferPays
        {
            get { return _isPreferPays; }
            set { _isPreferPays = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// The width in nautical miles of the corridor along the routes of route files.
        /// </summary>
        public double CorridorWidth
        {
            get { return _corridorWidth; }
            set { _corridorWidth = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// The quoted products by group, one tab each; null before the first quotation.
        /// </summary>
        public List<GroupForOrderView> Groups
        {
            get { return _groups; }
            private set { _groups = value; RaisePropertyChanged(); }
        }

        public string Currency
        {
            get { return _currency; }
            private set { _currency = value; RaisePropertyChanged(); }
        }

        public CostInformationForSelectedProductsModel CostInformation
        {
            get { return _costInformation; }
            private set { _costInformation = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// Some quoted products cannot be ordered, so they are not shown.
        /// </summary>
        public bool IsNotAvailableProductExists
        {
            get { return _isNotAvailableProductExists; }
            private set { _isNotAvailableProductExists = value; RaisePropertyChanged(); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set { _isBusy = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// Returns the loading text at once. InitializationCompleted is raised later with true only
        /// if the server returned the information.
        /// </summary>
        public string StartInitialization()
        {
            Task.Run(() =>
            {
                var information = UserConfigurationManager.Instance.GetQuotationToolInformation();
                if (information != null)
                {
                    Databases = information.Databases;
                    Currencies = information.Currencies;
                    LicensingPeriods = information.LicensingPeriods;
                    SelectedDatabase = Databases?.FirstOrDefault();
                    SelectedCurrency = Currencies?.FirstOrDefault();
                    // Twelve months is preferred when offered. For example, [6, 12, 24] gives 12,
                    // [3, 6] gives 3, and an empty or null list gives null.
                    SelectedLicensingPeriod = LicensingPeriods?.Contains(12) == true ? 12 : LicensingPeriods?.FirstOrDefault();
                }
                // Raised through the dispatcher so handlers run on the UI thread.
                Application.Current.Dispatcher.BeginInvoke(new Action(() => InitializationCompleted?.Invoke(this, information != null)));
            });
            return "Loading the quotation tool...";
        }

        private void QuoteRouteFiles(object parameter)
        {
            var dialog = new OpenFileDialog { Title = "Choose route files", Filter = "Route files (*.*)|*.*", Multiselect = true };
            if (dialog.ShowDialog() != true)
                return;
            // Every chosen file is read into name and bytes before the sub-model is built.
            var files = dialog.FileNames.Select(ReadFile).ToList();
            // Only route quotes carry the corridor width, the PAYS preference and the single "ENC"
            // group; basket and CSV quotes use the shorter constructor.
            var subModel = new QuotationSubModel(Database, LicensingPeriod, 1, SelectedCurrency, CorridorWidth, IsPreferPays,
                new[] { new GroupInfoViewModel("ENC") });
            Quote(subModel, () =>
            {
                // Runs inside Quote's task after Quote has cleared _routes, so it sets the routes
                // for this result only.
                var result = subModel.GetRoutesQuotation(files);
                _routes = result?.Routes;
                return result;
            });
        }

        private void QuoteBasketFile(object parameter)
        {
            var dialog = new OpenFileDialog { Title = "Choose basket file", Filter = "Basket files (*.*)|*.*" };
            if (dialog.ShowDialog() != true)
                return;
            // A basket file is passed to the server as text, whereas a CSV file goes as a name and
            // bytes.
            var content = File.ReadAllText(dialog.FileName);
            var subModel = new QuotationSubModel(Database, LicensingPeriod, 1, SelectedCurrency);
            Quote(subModel, () => subModel.GetQuotationForBasketFile(content));
        }

        private void QuoteCsvFile(object parameter)
        {
            var dialog = new OpenFileDialog { Title = "Choose CSV file", Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*" };
            if (dialog.ShowDialog() != true)
                return;
            var file = ReadFile(dialog.FileName);
            var subModel = new QuotationSubModel(Database, LicensingPeriod, 1, SelectedCurrency);
            Quote(subModel, () => subModel.GetQuotationForCsvFile(file));
        }

        /// <summary>
        /// Keeps only the file name, without its folder, alongside the raw bytes.
        /// </summary>
        private static FileInformationViewModel ReadFile(string path)
        {
            return new FileInformationViewModel(Path.GetFileName(path), File.ReadAllBytes(path));
        }

        private EncDatabaseEnum Database
        {
            get
            {
                EncDatabaseEnum database;
                // Parsing ignores case; a null or unknown selection becomes NoENC.
                return Enum.TryParse(SelectedDatabase, true, out database) ? database : EncDatabaseEnum.NoENC;
            }
        }

        /// <summary>
        /// A missing period falls back to 12, the same period initialization prefers.
        /// </summary>
        private int LicensingPeriod => SelectedLicensingPeriod ?? 12;

        /// <summary>
        /// Asks the server off the UI thread and shows the result; the routes of route files are
        /// brought into view.
        /// </summary>
        private void Quote(QuotationSubModel subModel, Func<GetQuotationResultViewModel> quotation)
        {
            // Cleared before the task starts, so a basket or CSV result is never framed with older
            // routes. IsBusy disables the quote and report commands until the finally block.
            _routes = null;
            IsBusy = true;
            Task.Run(() =>
            {
                try
                {
                    var result = quotation();
                    // A result without groups counts as a failure, and the server's error text, if
                    // any, is added on a new line. The previous Groups stay shown.
                    if (result?.GroupsOnRoute == null)
                    {
                        MessageBoxEx.ShowDialog("Failed to get the quotation" + (string.IsNullOrEmpty(result?.ErrorMessage) ? string.Empty : "\r\n" + result.ErrorMessage),
                            "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }

                    // Kept only after a successful quote, so the report always pairs shown groups
                    // with the parameters that produced them.
                    _quotationSubModel = subModel;
                    // Invoke waits for ShowResult, so IsBusy is cleared only after the new result
                    // is on screen.
                    Application.Current.Dispatcher.Invoke(() => ShowResult(result));
                }
                finally
                {
                    // Runs on success, on failure and when the server call throws, so the commands
                    // come back in every case.
                    IsBusy = false;
                }
            });
        }

        private void ShowResult(GetQuotationResultViewModel result)
        {
            // Views are built without a go-to-product command.
            var groups = result.GroupsOnRoute.Select(g => new GroupForOrderView(g, null, null, NameDetailsFormat.Full, true)).ToList();
            var quotedCount = result.GroupsOnRoute.Sum(g => g.TypesInfo?.Sum(t => t.ProductsOnRoute?.Count ?? 0) ?? 0);
            // Compares every product the server returned with those the views hold. For example,
            // 10 returned against 8 held sets the flag.
            IsNotAvailableProductExists = groups.Sum(g => g.TotalProductCount) < quotedCount;
            Currency = result.Currency;
            Groups = groups;
            CostInformation = new CostInformationForSelectedProductsModel(groups, result.Currency);
            // Recalculated at once so totals appear without user action.
            CostInformation.RecalculateCostCommand.Execute(null);

            // Waypoints lacking either coordinate are skipped. For non-route quotes _routes is
            // null, so the map stays put.
            var locations = _routes?.Where(r => r.Waypoints != null).SelectMany(r => r.Waypoints)
                .Where(w => w.Latitude.HasValue && w.Longitude.HasValue)
                .Select(w => new MapControl.Location(w.Latitude.Value, w.Longitude.Value)).ToList();
            if (locations != null && locations.Count > 0)
                _showLocationRectCommand?.Execute(MapControl.GeoTools.CalculateBounding(locations));
        }

        private void ShowReport(object parameter)
        {
            // The groups, parameters and routes are captured on the UI thread before the task, so
            // a quote started meanwhile cannot mix into this report.
            var groups = Groups;
            var parameters = _quotationSubModel?.QuotationParameters;
            var routes = _routes;
            IsBusy = true;
            Task.Run(() =>
            {
                try
                {
                    var data = QuotationHelper.GetReportContent(groups, parameters, routes);
                    if (data == null)
                    {
                        MessageBoxEx.ShowDialog("Failed to load the quotation report", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }
                    // A new GUID makes each report's file name unique in the temp folder, so
                    // earlier reports that are still open are not overwritten.
                    var path = Path.Combine(UserConfigurationManager.Instance.GetTempFolderPath(), "Quotation_" + Guid.NewGuid().ToString("N") + ".pdf");
                    File.WriteAllBytes(path, data);
                    System.Diagnostics.Process.Start(path);
                }
                catch (Exception e)
                {
                    Logger.Log(Logger.LoggingType.Error, "[QuotationToolViewModel.ShowReport]", string.Empty, e);
                    MessageBoxEx.ShowDialog("Failed to open the quotation report", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                }
                finally
                {
                    IsBusy = false;
                }
            });
        }

        private void SaveBasketFile(object parameter)
        {
            // The content is built before the save dialog, so no file name is asked for when it
            // cannot be made.
            var content = GroupsForOrderViewHelper.GetBasketFileContent(Groups);
            if (content == null)
            {
                MessageBoxEx.ShowDialog("Failed to make the basket file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                return;
            }
            var dialog = new SaveFileDialog { Title = "Choose file name", FileName = "Basket.json", OverwritePrompt = true };
            if (dialog.ShowDialog() != true)
                return;
            try
            {
                File.WriteAllText(dialog.FileName, content);
            }
            catch (Exception e)
            {
                MessageBoxEx.ShowDialog($"Failed to save the basket file {dialog.FileName}: {e.Message}", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
            }
        }

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
