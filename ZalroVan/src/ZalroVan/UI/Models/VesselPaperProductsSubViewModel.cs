/*
 * Loads the vessel's paper chart and paper publication portfolios in the background and matches
 * each item to its catalog product for display. It opens modal correction dialogs for one product
 * or for a whole portfolio, and reloads the portfolio only when a dialog reports that a correction
 * state changed. Reports arrive as PDF bytes, are written to the temp folder and opened. Editing
 * works on an ObservableCollection copy of one portfolio kind, which is saved back and then
 * closed. IsBusy is raised while each background job runs, EditedItems being null means the editor
 * is closed, and _isUpdateNeeded carries a requested reload over to the next activation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ProductCatalog;
using ZalroVan.Auxiliary;
using ZalroVan.BL;
using ZalroVan.BL.ChartCatalog;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The vessel's paper charts and publications tab: both portfolios with their correction state,
    /// the corrections of one product or of all of them, the paper reports, and the portfolio
    /// editor. The vessel panel activates it with its tab and refreshes it through LazyUpdate.
    /// Commands that take a product kind take "Publications" for publications and anything else
    /// for charts. Server calls run off the UI thread.
    /// </summary>
    internal class VesselPaperProductsSubViewModel : ModuleActivatorDeactivator, ISubViewModel
    {
        /// <summary>
        /// The command parameter is matched with string Equals, so only this exact string selects
        /// publications; null, another string or a non-string value means charts.
        /// </summary>
        private const string Publications = "Publications";

        private readonly VesselViewModel _vesselViewModel;
        private List<PaperPortfolioItemViewModel> _paperCharts;
        private List<PaperPortfolioItemViewModel> _paperPublications;
        private ObservableCollection<EditedPaperPortfolioItemViewModel> _editedItems;
        private bool _isEditingPublications;
        private bool _isBusy;
        /// <summary>
        /// Set by LazyUpdate while the tab is inactive, so the next activation reloads from the
        /// server instead of only re-showing what the sub-model already holds.
        /// </summary>
        private bool _isUpdateNeeded;

        public VesselPaperProductsSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
            ShowCorrectionsCommand = new DelegateCommand(ShowCorrections, parameter => parameter is PaperPortfolioItemViewModel);
            ShowAllCorrectionsCommand = new DelegateCommand(parameter => ShowCorrectionTree(parameter, CorrectionReportType.OpenAllCorrection));
            ShowNotAppliedCorrectionsCommand = new DelegateCommand(parameter => ShowCorrectionTree(parameter, CorrectionReportType.OpenNotAppliedCorrection));
            ShowReportCommand = new DelegateCommand(ShowReport);
            // The editor can be opened only when no background job runs and no editor is open, so
            // a second Edit cannot replace items that are being edited.
            EditCommand = new DelegateCommand(Edit, parameter => !IsBusy && !IsEditing);
            // Adding needs an open editor, because AddItem appends to EditedItems and reads
            // IsEditingPublications for the product kind.
            AddItemCommand = new DelegateCommand(AddItem, parameter => IsEditing && parameter is VesselPaperProductsSubModel.PaperProductTypeInfo);
            // A parameter that is not an EditedPaperPortfolioItemViewModel is passed on as null,
            // and the collection is left unchanged.
            RemoveItemCommand = new DelegateCommand(parameter => EditedItems?.Remove(parameter as EditedPaperPortfolioItemViewModel));
            SaveCommand = new DelegateCommand(Save, parameter => IsEditing && !IsBusy);
            // Discards the edits without saving; the EditedItems setter also raises IsEditing,
            // which closes the editor.
            CancelEditingCommand = new DelegateCommand(parameter => EditedItems = null);
            // Every status value above Unknown, keyed by its number with its enum name as the
            // text; Unknown and any value below it are left out.
            Statuses = Enum.GetValues(typeof(EditedPaperPortfolioItemStatusEnum)).Cast<EditedPaperPortfolioItemStatusEnum>()
                .Where(s => EditedPaperPortfolioItemStatusEnum.Unknown < s).ToDictionary(s => (int)s, s => s.ToString());
        }

        #region Commands

        /// <summary>
        /// Takes the PaperPortfolioItemViewModel whose corrections to show.
        /// </summary>
        public ICommand ShowCorrectionsCommand { get; private set; }

        /// <summary>
        /// The corrections of every chart (or publication) of the vessel, applied or not.
        /// </summary>
        public ICommand ShowAllCorrectionsCommand { get; private set; }

        public ICommand ShowNotAppliedCorrectionsCommand { get; private set; }

        /// <summary>
        /// Takes the report's name: ChartPortfolio, PublicationPortfolio, ChartCorrections,
        /// PublicationCorrections, ChartTPInForce, or WeeklyChartCorrections,
        /// WeeklyPublicationCorrections and WeeklyNtM, which ask for the year and week first.
        /// </summary>
        public ICommand ShowReportCommand { get; private set; }

        /// <summary>
        /// Opens the editor on the charts or the publications of the portfolio.
        /// </summary>
        public ICommand EditCommand { get; private set; }

        /// <summary>
        /// Takes the PaperProductTypeInfo of the product to add.
        /// </summary>
        public ICommand AddItemCommand { get; private set; }

        /// <summary>
        /// Takes the EditedPaperPortfolioItemViewModel to remove: it is left out of the saved
        /// portfolio.
        /// </summary>
        public ICommand RemoveItemCommand { get; private set; }

        public ICommand SaveCommand { get; private set; }

        public ICommand CancelEditingCommand { get; private set; }

        #endregion

        #region Properties

        /// <summary>
        /// The vessel's paper products sub-model, with the latest corrections the catalog knows.
        /// </summary>
        public VesselPaperProductsSubModel Model
        {
            // Null while the vessel has no VesselModel, so every caller checks it before use.
            get { return _vesselViewModel.VesselModel?.VesselPaperProductsSubModel; }
        }

        public List<PaperPortfolioItemViewModel> PaperCharts
        {
            get { return _paperCharts; }
            private set
            {
                _paperCharts = value;
                RaisePropertyChanged();
            }
        }

        public List<PaperPortfolioItemViewModel> PaperPublications
        {
            get { return _paperPublications; }
            private set
            {
                _paperPublications = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The charts or publications being edited; null when the editor is closed.
        /// </summary>
        public ObservableCollection<EditedPaperPortfolioItemViewModel> EditedItems
        {
            get { return _editedItems; }
            private set
            {
                _editedItems = value;
                RaisePropertyChanged();
                // IsEditing is derived from EditedItems and has no setter of its own, so its
                // change is raised here.
                RaisePropertyChanged(nameof(IsEditing));
            }
        }

        public bool IsEditing
        {
            get { return EditedItems != null; }
        }

        public bool IsEditingPublications
        {
            get { return _isEditingPublications; }
            private set
            {
                _isEditingPublications = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The statuses an edited item can take, by number.
        /// </summary>
        public Dictionary<int, string> Statuses { get; private set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        public void LazyUpdate()
        {
            // While inactive this only marks the reload as needed; while active it reloads now and
            // clears the mark. Two calls on an inactive tab followed by one activation lead to a
            // single reload.
            _isUpdateNeeded = !IsActivated;
            if (IsActivated)
                UpdatePortfolio(true);
        }

        protected override void ActivateInternal()
        {
            // With the mark unset the portfolio is still loaded when the sub-model holds neither
            // kind yet; otherwise the held data is only shown again.
            UpdatePortfolio(_isUpdateNeeded);
            _isUpdateNeeded = false;
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            // Leaving the tab closes the editor and drops unsaved edits; no reactivation action is
            // needed.
            EditedItems = null;
            return true;
        }

        private int VesselId
        {
            get
            {
                var vesselModel = _vesselViewModel.VesselModel;
                // Falls back from the vessel's id to the detail's id, and to 0 when neither is
                // known.
                return vesselModel?.Vessel?.Id ?? vesselModel?.VesselDetail?.Id ?? 0;
            }
        }

        /// <summary>
        /// Shows the portfolio the sub-model holds, loading it first when it has none yet or
        /// isReload is set.
        /// </summary>
        private void UpdatePortfolio(bool isReload)
        {
            var model = Model;
            // Raised before the null check so bindings to Model re-read it even when nothing is
            // loaded.
            RaisePropertyChanged(nameof(Model));
            if (model == null)
                return;

            IsBusy = true;
            Task.Run(() =>
            {
                // A reload is skipped only when at least one kind is already held: with charts
                // loaded and publications null, nothing is fetched.
                if (isReload || (model.PaperChartsPortfolio == null && model.PaperPublicationsPortfolio == null))
                    model.UpdatePortfolio();
                ShowPortfolio(model);
                IsBusy = false;
            });
        }

        private void ShowPortfolio(VesselPaperProductsSubModel model)
        {
            var catalog = ChartCatalogManager.Instance.ChartCatalog?.ProductCatalog;
            // Charts are matched inside the catalog group found by one code and publications
            // inside the other. Without a loaded catalog the group is null and the items are shown
            // with no product.
            PaperCharts = ToViewModels(model.PaperChartsPortfolio, catalog?.FindGroupByCode("PCRT"), new PaperChartNamesComparer(), false);
            PaperPublications = ToViewModels(model.PaperPublicationsPortfolio, catalog?.FindGroupByCode("PPUB"), new PaperPublicationNamesComparer(), true);
        }

        /// <summary>
        /// The items with their catalog product (the same edition, else the latest), in name order.
        /// </summary>
        private static List<PaperPortfolioItemViewModel> ToViewModels(List<PaperPortfolioItemModel> items, ProductGroup group, IComparer<string> comparer, bool isPublication)
        {
            // A null portfolio gives a null list rather than an empty one.
            return items?.Select(item =>
            {
                // Editions of the product are collected across all types of the group, and a null
                // result from FindAllEditions counts as none.
                var editions = group?.ProductTypes.SelectMany(t => t.FindAllEditions(item.ProductId) ?? new List<Product>()).ToList();
                // The edition with the item's date wins, else the last one found. For editions
                // dated A, B and C, an item dated B gets B, and an item dated D gets C.
                var product = editions?.FirstOrDefault(p => p.ProductKey.EditionDate == item.EditionDate) ?? editions?.LastOrDefault();
                return new PaperPortfolioItemViewModel(item, product, isPublication);
            }).OrderBy(i => i.Name, comparer).ToList();
        }

        private void ShowCorrections(object parameter)
        {
            var item = parameter as PaperPortfolioItemViewModel;
            if (item == null)
                return;

            // The kind is taken from which displayed list holds the clicked item.
            var isPublication = PaperPublications?.Contains(item) == true;
            SinglePaperProductCorrectionsModelBase model = isPublication
                ? (SinglePaperProductCorrectionsModelBase)new SinglePaperPublicationCorrectionsModel(VesselId, item.RawItem, item.Title)
                : new SinglePaperChartCorrectionsModel(VesselId, item.RawItem, item.Title);
            var dialog = new SinglePaperProductCorrectionsDialog();
            var viewModel = new SinglePaperProductCorrectionsViewModel(model)
            {
                OwnerWindow = dialog,
                IsFilteringByTypeAvailable = !isPublication
            };
            dialog.DataContext = viewModel;
            // The dialog is modal, so the reload check below runs only after it closes.
            dialog.ShowDialog();

            // The portfolio is reloaded from the server only when the dialog changed some
            // correction state.
            if (viewModel.IsAnyCorrectionStateChanged)
                UpdatePortfolio(true);
        }

        private void ShowCorrectionTree(object parameter, CorrectionReportType correctionReportType)
        {
            var isPublication = Publications.Equals(parameter);
            // A kind not loaded yet opens the dialog on an empty portfolio.
            var portfolio = (isPublication ? PaperPublications : PaperCharts) ?? new List<PaperPortfolioItemViewModel>();
            MultiplePaperProductCorrectionsModelBase model = isPublication
                ? (MultiplePaperProductCorrectionsModelBase)new MultiplePaperPublicationCorrectionsModel(VesselId, portfolio)
                : new MultiplePaperChartCorrectionsModel(VesselId, portfolio);
            var dialog = new MultiplePaperProductCorrectionsApplyingDialog { IsPaperChart = !isPublication };
            var viewModel = new MultiplePaperProductCorrectionsViewModel(model, correctionReportType)
            {
                OwnerWindow = dialog,
                IsFilteringByTypeAvailable = !isPublication,
                IsFilteringByStatusAvailable = CorrectionReportType.OpenAllCorrection == correctionReportType
            };
            dialog.DataContext = viewModel;
            dialog.ShowDialog();

            if (viewModel.IsAnyCorrectionStateChanged)
                UpdatePortfolio(true);
        }

        private void ShowReport(object parameter)
        {
            var model = Model;
            var name = parameter as string;
            if (model == null || name == null)
                return;

            // An unknown report name, or a cancelled week dialog, returns before IsBusy is set, so
            // nothing needs resetting.
            Func<byte[]> getReport;
            switch (name)
            {
                case "ChartPortfolio":
                    getReport = model.GetPaperChartPortfolioReport;
                    break;
                case "PublicationPortfolio":
                    getReport = model.GetPaperPublicationPortfolioReport;
                    break;
                case "ChartCorrections":
                    getReport = model.GetPaperChartCorrectionReport;
                    break;
                case "PublicationCorrections":
                    getReport = model.GetPaperPublicationCorrectionReport;
                    break;
                case "ChartTPInForce":
                    getReport = model.GetPaperTPInForceChartCorrectionReport;
                    break;
                case "WeeklyChartCorrections":
                case "WeeklyPublicationCorrections":
                case "WeeklyNtM":
                    var dialog = new WeeklyPaperCorrectionReportDialog();
                    if (dialog.ShowDialog() != true)
                        return;
                    // Year and week are read once into locals, so the deferred calls below use the
                    // values chosen when the dialog closed.
                    int year = dialog.year, week = dialog.week;
                    // WeeklyNtM gets the notices report and WeeklyChartCorrections gets the chart
                    // report; the remaining name, WeeklyPublicationCorrections, gets the
                    // publication report. The cast gives the conditional expression its delegate
                    // type.
                    getReport = "WeeklyNtM" == name
                        ? () => model.GetWeeklyNtMReport(year, week)
                        : "WeeklyChartCorrections" == name
                            ? () => model.GetPaperWeeklyChartCorrectionReport(year, week)
                            : (Func<byte[]>)(() => model.GetPaperWeeklyPublicationCorrectionReport(year, week));
                    break;
                default:
                    return;
            }

            // Cleared in finally, so it also drops after a null report, an exception or the early
            // return inside try.
            IsBusy = true;
            Task.Run(() =>
            {
                try
                {
                    var data = getReport();
                    if (data == null)
                    {
                        MessageBoxEx.ShowDialog("Failed to load report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }

                    // The first free name, e.g. WeeklyNtM.pdf, then "WeeklyNtM (1).pdf", so a report
                    // still open in the viewer is not overwritten.
                    var tempPath = UserConfigurationManager.Instance.GetTempFolderPath();
                    string path;
                    var i = 0;
                    do
                    {
                        path = System.IO.Path.Combine(tempPath, name + (0 < i ? " (" + i + ")" : string.Empty) + ".pdf");
                        i++;
                    } while (System.IO.File.Exists(path));
                    // The file is written in full before it is opened.
                    System.IO.File.WriteAllBytes(path, data);
                    System.Diagnostics.Process.Start(path);
                }
                catch (Exception e)
                {
                    // Covers failures in fetching, in writing the file and in opening it; the
                    // report name goes into the log entry.
                    Logger.Log(Logger.LoggingType.Error, "[VesselPaperProductsSubViewModel.ShowReport]", name, e);
                    MessageBoxEx.ShowDialog("Failed to open report file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                }
                finally
                {
                    IsBusy = false;
                }
            });
        }

        /// <summary>
        /// Loads the portfolio as it was last saved and opens the editor on its charts or
        /// publications.
        /// </summary>
        private void Edit(object parameter)
        {
            var model = Model;
            if (model == null)
                return;

            // Same kind rule as the correction commands: only the exact string selects
            // publications.
            var isPublications = Publications.Equals(parameter);
            IsBusy = true;
            Task.Run(() =>
            {
                // Initialize runs off the UI thread because it reads the portfolio as last saved.
                var editing = model.EditingPaperProductsSubModel;
                editing.Initialize();
                var items = isPublications ? editing.EditedPaperPublicationPortfolio : editing.EditedPaperChartPortfolio;
                // The editor's collection is created and assigned on the UI thread, which its
                // bindings need.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    IsBusy = false;
                    // A null list from the editing sub-model counts as a failed load, and the
                    // editor stays closed.
                    if (items == null)
                    {
                        MessageBoxEx.ShowDialog("Failed to load the portfolio", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }

                    // The kind is set before EditedItems, so when IsEditing turns true AddItem
                    // already sees the right kind.
                    IsEditingPublications = isPublications;
                    EditedItems = new ObservableCollection<EditedPaperPortfolioItemViewModel>(items);
                }));
            });
        }

        private void AddItem(object parameter)
        {
            var productType = parameter as VesselPaperProductsSubModel.PaperProductTypeInfo;
            // Also ignored when the editor was closed in the meantime.
            if (productType == null || EditedItems == null)
                return;

            // A new item gets the editor's product kind, the chosen type's id, today's UTC date as
            // its edition, Active status and no cancellation.
            EditedItems.Add(new EditedPaperPortfolioItemViewModel(
                productType: IsEditingPublications ? (int)PaperProductTypeEnum.PaperPublication : (int)PaperProductTypeEnum.PaperChart,
                paperProductTypeId: productType.Id,
                editionDate: DateTime.UtcNow.Date,
                status: (int)EditedPaperPortfolioItemStatusEnum.Active,
                isCancelled: false));
        }

        /// <summary>
        /// Saves the edited items with the other kind of products as they were loaded; the
        /// portfolio is read again after a save.
        /// </summary>
        private void Save(object parameter)
        {
            var model = Model;
            // A snapshot taken on the UI thread, so later edits do not change what is sent.
            var items = EditedItems?.ToList();
            if (model == null || items == null)
                return;

            // The kind is captured too, so the save goes to the kind that was being edited when
            // Save started.
            var isPublications = IsEditingPublications;
            IsBusy = true;
            Task.Run(() =>
            {
                var isSaved = isPublications ? model.SavePaperPublicationPortfolio(items) : model.SavePaperChartPortfolio(items);
                // After a successful save the lists are rebuilt from what the sub-model now holds.
                if (isSaved)
                    ShowPortfolio(model);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    IsBusy = false;
                    if (!isSaved)
                    {
                        MessageBoxEx.ShowDialog("Failed to save the portfolio", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
                        return;
                    }

                    // The editor closes only after a successful save; on failure the edits stay
                    // open for another try.
                    EditedItems = null;
                }));
            });
        }
    }
}
