/*
 * Shows a set of paper product corrections grouped by model, and prints them or marks them as
 * applied. The constructor starts loading the correction tree on a background task. When the model
 * raises a change for CorrectionModels, the view model rewires its collection subscription and
 * rebuilds one SinglePaperProductCorrectionsViewModel per model. Printing gathers the corrections,
 * loads their images on a worker task, and then goes back to the UI dispatcher to show the print
 * dialog. MultiCorrectionsDocumentPaginator turns each qualifying correction image into a page and
 * reports every generated page back, so the printed flag can be set. Two busy flags,
 * IsPreparingDataForPrinting and IsApplyingCorrections, are raised for the length of each
 * operation and cleared on every exit path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps;
using ZalroVan.Auxiliary;
using ZalroVan.BL;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.PortalService;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Defines the <see cref="MultiplePaperProductCorrectionsViewModel" />
    /// </summary>
    internal class MultiplePaperProductCorrectionsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Defines the MaxCorrectionsToPrintWitoutWarning
        /// </summary>
        private const int MaxCorrectionsToPrintWitoutWarning = 32;

        /// <summary>
        /// Defines the _selectedCorrectionModel
        /// </summary>
        private PaperProductCorrectionModel _selectedCorrectionModel;

        /// <summary>
        /// Defines the _correctionByStatusFilterMode
        /// </summary>
        private CorrectionByStatusFilterMode _correctionByStatusFilterMode;

        /// <summary>
        /// Defines the _correctionByTypeFilterMode
        /// </summary>
        private int _correctionByTypeFilterMode;

        /// <summary>
        /// Defines the _correctionsViewModels
        /// </summary>
        private ObservableCollection<SinglePaperProductCorrectionsViewModel> _correctionsViewModels;

        /// <summary>
        /// Defines the _previousModelCollection
        /// </summary>
        private ObservableCollection<SinglePaperProductCorrectionsModelBase> _previousModelCollection;

        /// <summary>
        /// Defines the _isPreparingDataForPrinting
        /// </summary>
        private bool _isPreparingDataForPrinting;

        /// <summary>
        /// Defines the _isApplyingCorrections
        /// </summary>
        private bool _isApplyingCorrections;

        /// <summary>
        /// Gets the ItemSelectedCommand
        /// </summary>
        public ICommand ItemSelectedCommand { get; private set; }

        /// <summary>
        /// Gets the PrintSelectedCorrectionCommand
        /// </summary>
        public ICommand PrintSelectedCorrectionCommand { get; private set; }

        /// <summary>
        /// Gets the PrintNotAppliedCorrectionsCommand
        /// </summary>
        public ICommand PrintNotAppliedCorrectionsCommand { get; private set; }

        /// <summary>
        /// Gets the MarkAllAsAppliedCommand
        /// </summary>
        public ICommand MarkAllAsAppliedCommand { get; private set; }

        /// <summary>
        /// Gets or sets the OwnerWindow
        /// </summary>
        public Window OwnerWindow { get; set; }

        /// <summary>
        /// Gets the Model
        /// </summary>
        public MultiplePaperProductCorrectionsModelBase Model { get; private set; }

        /// <summary>
        /// Gets a value indicating whether IsAnyCorrectionStateChanged
        /// </summary>
        public bool IsAnyCorrectionStateChanged { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsFilteringByTypeAvailable
        /// </summary>
        public bool IsFilteringByTypeAvailable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsFilteringByStatusAvailable
        /// </summary>
        public bool IsFilteringByStatusAvailable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsPreparingDataForPrinting
        /// </summary>
        public bool IsPreparingDataForPrinting
        {
            // Busy flag for the print flows. It is set on the UI thread and cleared from worker
            // tasks or dispatcher callbacks, so PropertyChanged can be raised off the UI thread.
            // The change check means repeated clears raise only one notification.
            get => _isPreparingDataForPrinting;
            set
            {
                if (_isPreparingDataForPrinting != value)
                {
                    _isPreparingDataForPrinting = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsApplyingCorrections
        /// </summary>
        public bool IsApplyingCorrections
        {
            // Busy flag for MarkAllAsApplied. It is set before the worker task starts and cleared
            // at the end of that task, on both the success path and the exception path.
            get => _isApplyingCorrections;
            set
            {
                if (_isApplyingCorrections != value)
                {
                    _isApplyingCorrections = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the SelectedCorrection
        /// </summary>
        public PaperProductCorrectionModel SelectedCorrection
        {
            get => _selectedCorrectionModel;
            set
            {
                // This is a reference comparison, so selecting the same correction again raises no
                // notification.
                if (_selectedCorrectionModel == value)
                {
                    return;
                }

                _selectedCorrectionModel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the CorrectionViewModels
        /// </summary>
        public ObservableCollection<SinglePaperProductCorrectionsViewModel> CorrectionViewModels
        {
            get => _correctionsViewModels;
            set
            {
                // The guard compares references, so assigning the instance that is already held
                // raises nothing. ReinitializeCorrectionsViewSource relies on this by first
                // assigning a temporary empty collection and then the real one, which forces two
                // notifications.
                if (_correctionsViewModels == value)
                {
                    return;
                }

                _correctionsViewModels = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the CorrectionByStatusFilterMode
        /// </summary>
        public CorrectionByStatusFilterMode CorrectionByStatusFilterMode
        {
            get => _correctionByStatusFilterMode;
            set
            {
                // Each change of the status filter is pushed into every child view model straight
                // away through ReinitializeCorrectionsViewSource. Setting the same value does
                // nothing.
                if (_correctionByStatusFilterMode != value)
                {
                    _correctionByStatusFilterMode = value;
                    RaisePropertyChanged();
                    ReinitializeCorrectionsViewSource();
                }
            }
        }

        /// <summary>
        /// Gets or sets the CorrectionByTypeFilterMode
        /// </summary>
        public int CorrectionByTypeFilterMode
        {
            get => _correctionByTypeFilterMode;
            set
            {
                // Works like the status filter, but the value is a plain int, and
                // ReinitializeCorrectionsViewSource passes it to the children only when
                // IsFilteringByTypeAvailable is true.
                if (_correctionByTypeFilterMode != value)
                {
                    _correctionByTypeFilterMode = value;
                    RaisePropertyChanged();
                    ReinitializeCorrectionsViewSource();
                }
            }
        }

        /// <summary>
        /// The RaisePropertyChanged
        /// </summary>
        /// <param name="propertyName">The propertyName<see cref="string"/></param>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null dereference.
            // CallerMemberName fills in the calling property's name.
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Defines the PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiplePaperProductCorrectionsViewModel"/> class.
        /// </summary>
        /// <param name="model">The model<see cref="MultiplePaperProductCorrectionsModelBase"/></param>
        /// <param name="correctionReportType">The correctionReportType<see cref="CorrectionReportType"/></param>
        public MultiplePaperProductCorrectionsViewModel(MultiplePaperProductCorrectionsModelBase model, CorrectionReportType correctionReportType)
        {
            // Model must be non-null, because the subscription below and every command dereference
            // it without a check.
            Model = model;

            ItemSelectedCommand = new DelegateCommand(OnItemSelected);
            PrintSelectedCorrectionCommand = new DelegateCommand(PrintSelectedCorrection);
            PrintNotAppliedCorrectionsCommand = new DelegateCommand(PrintNotAppliedCorrections);
            MarkAllAsAppliedCommand = new DelegateCommand(MarkAllAsApplied);
            // These assignments go through the property setters, which call
            // ReinitializeCorrectionsViewSource. CorrectionViewModels is still null at this point,
            // so that call returns at once and only the backing fields change.
            CorrectionByStatusFilterMode = CorrectionByStatusFilterMode.All;
            CorrectionByTypeFilterMode = 15;

            // The handler reacts only to a replacement of the whole CorrectionModels collection.
            // Item-level changes reach OnModelCollectionChanged through the CollectionChanged
            // subscription made here.
            Model.PropertyChanged += delegate (object sender, PropertyChangedEventArgs args)
            {
                if (args.PropertyName != "CorrectionModels")
                {
                    return;
                }

                // Unhooking the old collection first keeps a replaced collection from rebuilding
                // the view models when it changes later, and stops the handler being attached
                // twice to the same instance.
                if (_previousModelCollection != null)
                {
                    _previousModelCollection.CollectionChanged -= OnModelCollectionChanged;
                }
                _previousModelCollection = Model.CorrectionModels;
                if (_previousModelCollection != null)
                {
                    _previousModelCollection.CollectionChanged += OnModelCollectionChanged;
                }

                // When the new collection is null, the view models are left as they were rather
                // than cleared.
                if (_previousModelCollection != null)
                {
                    ReinitializeViewModelCollection();
                }
            };

            // The subscription above is attached before this task starts, so a CorrectionModels
            // change raised while the tree loads is still seen. The task is not awaited; the
            // constructor returns before loading finishes.
            Task loadTask = new Task(() => Model.LoadCorrectionTree(correctionReportType));
            loadTask.Start();
        }

        /// <summary>
        /// The OnItemSelected
        /// </summary>
        /// <param name="obj">The obj<see cref="object"/></param>
        private void OnItemSelected(object obj)
        {
            // A parameter that is not a PaperProductCorrectionModel becomes null, which clears the
            // selection.
            PaperProductCorrectionModel selectedCorrection = obj as PaperProductCorrectionModel;
            SelectedCorrection = selectedCorrection;

            // Images are requested only when none are held yet and no load is already in progress,
            // and only for a correction that has a Parent to load them. The load runs on a
            // thread-pool task, so selection is not blocked.
            if (selectedCorrection is { IsLoadingData: false, CorrectionImages: null } &&
                selectedCorrection.Parent is { } parentModel)
            {
                Task loadTask = new Task(() => parentModel.LoadCorrectionImages(selectedCorrection));
                loadTask.Start();
            }
        }

        /// <summary>
        /// The PrintSelectedCorrection
        /// </summary>
        /// <param name="parameter">The parameter<see cref="object"/></param>
        private void PrintSelectedCorrection(object parameter)
        {
            // With nothing selected the command does nothing and the busy flag is left untouched.
            if (SelectedCorrection is not { } selectedCorrection)
            {
                return;
            }

            IsPreparingDataForPrinting = true;

            // The single correction is wrapped in a list so that it can share the batch loading
            // and paging code. It is printed with page type 1, the same mode the "Blocks"
            // parameter selects in PrintNotAppliedCorrections.
            List<PaperProductCorrectionModel> correctionList = new List<PaperProductCorrectionModel>() { selectedCorrection };
            Task prepareDataTask = new Task(() =>
            {
                try
                {
                    // LoadDataForCorrections can block while it polls or loads images, which is
                    // why it runs on a worker task rather than on the UI thread.
                    if (!LoadDataForCorrections(correctionList))
                    {
                        IsPreparingDataForPrinting = false;
                        MessageBoxEx.ShowDialog("Failed to prepare data for printing", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null);
                        return;
                    }

                    // The print dialog and the page visuals are WPF objects, so printing is
                    // marshalled back to the dispatcher thread. BeginInvoke queues the work and
                    // does not wait for it.
                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // Printing is skipped if the owning window is gone or has already been
                        // given a DialogResult. This early return leaves
                        // IsPreparingDataForPrinting set to true.
                        if (OwnerWindow == null || OwnerWindow.DialogResult != null)
                        {
                            return;
                        }

                        try
                        {
                            // The callback receives false when the print dialog is cancelled. It
                            // receives true from the paginator once the last page has been
                            // generated.
                            PrintCorrections(correctionList, 1, (result) =>
                            {
                                if (result == false)
                                {
                                    IsPreparingDataForPrinting = false;
                                    return;
                                }

                                Task updateModelTask = new Task(() =>
                                {
                                    try
                                    {
                                        // A correction without a Parent skips the
                                        // IsCorrectionCanBeApplied call, but the busy flag is
                                        // still cleared.
                                        if (selectedCorrection.Parent != null)
                                        {
                                            SinglePaperProductCorrectionsViewModel.IsCorrectionCanBeApplied(selectedCorrection);
                                        }

                                        IsPreparingDataForPrinting = false;
                                    }
                                    catch
                                    {
                                        IsPreparingDataForPrinting = false;
                                    }
                                });

                                updateModelTask.Start();
                            });

                            // PrintCorrections returns once the dialog has closed and the
                            // asynchronous XPS write has started, so the flag is cleared here
                            // without waiting for the callback. The callback clears it again
                            // later, and the setter's change check makes that second clear silent.
                            IsPreparingDataForPrinting = false;
                        }
                        catch
                        {
                            IsPreparingDataForPrinting = false;
                        }
                    }));
                }
                catch (Exception)
                {
                    IsPreparingDataForPrinting = false;
                }
            });

            prepareDataTask.Start();
        }

        /// <summary>
        /// The PrintNotAppliedCorrections
        /// </summary>
        /// <param name="parameter">The parameter<see cref="object"/></param>
        private void PrintNotAppliedCorrections(object parameter)
        {
            // The command parameter selects the page type: "All" gives 0, "Blocks" gives 1 and
            // "Tracing" gives 2. Any other string keeps the default of 0.
            string parameterString = parameter.ToString();

            int correctionPageType = 0;
            if (parameterString == "All")
            {
                correctionPageType = 0;
            }

            if (parameterString == "Blocks")
            {
                correctionPageType = 1;
            }

            if (parameterString == "Tracing")
            {
                correctionPageType = 2;
            }

            // A model whose Corrections is null is skipped. Each list is walked from last to
            // first, so the corrections gathered from one model end up in reverse index order, and
            // every model that contributed at least one correction is recorded once.
            List<PaperProductCorrectionModel> notAppliedCorrectionList = new List<PaperProductCorrectionModel>();
            List<SinglePaperProductCorrectionsModelBase> modelsWithNotAppliedCorrections = new List<SinglePaperProductCorrectionsModelBase>();
            foreach (SinglePaperProductCorrectionsModelBase singlePaperProductCorrectionsModel in Model.CorrectionModels)
            {
                if (singlePaperProductCorrectionsModel.Corrections is { } correctionList)
                {
                    bool hasNotAppliedCorrections = false;
                    for (int i = correctionList.Count - 1; 0 <= i; i--)
                    {
                        if (correctionList[i].IsApplied == false)
                        {
                            notAppliedCorrectionList.Add(correctionList[i]);
                            hasNotAppliedCorrections = true;
                        }
                    }

                    if (hasNotAppliedCorrections == true)
                    {
                        modelsWithNotAppliedCorrections.Add(singlePaperProductCorrectionsModel);
                    }
                }
            }

            // When every correction is already applied, or no model has corrections, an
            // information box is shown and nothing is printed.
            if (notAppliedCorrectionList.Count == 0)
            {
                MessageBoxEx.ShowDialog("There is nothing to print", string.Empty, MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Info, null);
                return;
            }

            // Only counts above 32 ask for confirmation, so exactly 32 corrections print without a
            // prompt. Anything other than Yes abandons the print, and the busy flag is never set
            // in that case.
            if (MaxCorrectionsToPrintWitoutWarning < notAppliedCorrectionList.Count)
            {
                // Запрашиваем подтверждение о печати
                MessageBoxEx.ShowDialog("You are about to print out " + notAppliedCorrectionList.Count + " corrections. It can take a while. Do you want to continue?", "Please confirm", MessageBoxEx.MessageBoxExButton.YesNo, MessageBoxEx.IconType.Confirm, onClosedAction =>
                {
                    if (onClosedAction != MessageBoxEx.Buttons.Yes)
                    {
                        return;
                    }

                    PrepareCorrectionsAndPrint(notAppliedCorrectionList, modelsWithNotAppliedCorrections, correctionPageType);
                });
            }
            else
            {
                PrepareCorrectionsAndPrint(notAppliedCorrectionList, modelsWithNotAppliedCorrections, correctionPageType);
            }
        }

        /// <summary>
        /// The MarkAllAsApplied
        /// </summary>
        /// <param name="parameter">The parameter<see cref="object"/></param>
        private void MarkAllAsApplied(object parameter)
        {
            // This gathering repeats the one in PrintNotAppliedCorrections, with the same reverse
            // order and the same skipping of null lists.
            List<PaperProductCorrectionModel> notAppliedCorrectionList = new List<PaperProductCorrectionModel>();
            List<SinglePaperProductCorrectionsModelBase> modelsWithNotAppliedCorrections = new List<SinglePaperProductCorrectionsModelBase>();
            foreach (SinglePaperProductCorrectionsModelBase singlePaperProductCorrectionsModel in Model.CorrectionModels)
            {
                if (singlePaperProductCorrectionsModel.Corrections is { } correctionList)
                {
                    bool hasNotAppliedCorrections = false;
                    for (int i = correctionList.Count - 1; 0 <= i; i--)
                    {
                        if (correctionList[i].IsApplied == false)
                        {
                            notAppliedCorrectionList.Add(correctionList[i]);
                            hasNotAppliedCorrections = true;
                        }
                    }

                    if (hasNotAppliedCorrections == true)
                    {
                        modelsWithNotAppliedCorrections.Add(singlePaperProductCorrectionsModel);
                    }
                }
            }

            if (notAppliedCorrectionList.Count == 0)
            {
                MessageBoxEx.ShowDialog("All available corrections already applied", string.Empty, MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Info, null);
                return;
            }

            // The flag is raised before the task starts, so the UI shows the busy state at once.
            IsApplyingCorrections = true;
            Task applyAllTask = new Task(() =>
            {
                try
                {
                    // A partial failure shows an error box but does not stop the reload below.
                    // Corrections that were applied still become visible.
                    if (!ApplyCorrections(notAppliedCorrectionList))
                    {
                        MessageBoxEx.ShowDialog("An error occured during the process", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null);
                    }

                    // Only the models that had unapplied corrections are reloaded, so their lists
                    // reflect the new state after the changes are applied.
                    foreach (SinglePaperProductCorrectionsModelBase singlePaperProductCorrectionsModel in modelsWithNotAppliedCorrections)
                    {
                        singlePaperProductCorrectionsModel.LoadCorrections();
                    }

                    IsApplyingCorrections = false;
                }
                catch (Exception)
                {
                    MessageBoxEx.ShowDialog("Failed to perform the action", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null);
                    IsApplyingCorrections = false;
                }
            });

            applyAllTask.Start();
        }

        /// <summary>
        /// The ApplyCorrections
        /// </summary>
        /// <param name="notAppliedCorrectionList">The notAppliedCorrectionList<see cref="List{PaperProductCorrectionModel}"/></param>
        /// <returns>The <see cref="bool"/></returns>
        private bool ApplyCorrections(List<PaperProductCorrectionModel> notAppliedCorrectionList)
        {
            // The result is combined with AND across all corrections, so a single failure makes
            // the whole call return false while the rest are still attempted. An empty list
            // returns true.
            bool result = true;
            foreach (PaperProductCorrectionModel correction in notAppliedCorrectionList)
            {
                // A correction without a Parent cannot be changed. It counts as a failure, and the
                // loop moves on.
                if (correction.Parent is not { } parent)
                {
                    result = false;
                    continue;
                }

                result &= parent.SetPaperProductCorrectionState(correction, true);
                // This is set after every call that reached a parent, even one that returned
                // false, so callers can tell that some state may have changed.
                IsAnyCorrectionStateChanged = true;
            }

            return result;
        }

        /// <summary>
        /// The PrepareCorrectionsAndPrint
        /// </summary>
        /// <param name="correctionList">The correctionList<see cref="List{PaperProductCorrectionModel}"/></param>
        /// <param name="modelsWithNotAppliedCorrections">The modelsWithNotAppliedCorrections<see cref="List{SinglePaperProductCorrectionsModelBase}"/></param>
        /// <param name="correctionPageType">The correctionPageType<see cref="int"/></param>
        private void PrepareCorrectionsAndPrint(List<PaperProductCorrectionModel> correctionList, List<SinglePaperProductCorrectionsModelBase> modelsWithNotAppliedCorrections, int correctionPageType)
        {
            // This follows the same flow as PrintSelectedCorrection: load the images on a worker
            // task, print on the dispatcher, then update after a successful print. The difference
            // is that the models that had unapplied corrections are reloaded afterwards.
            IsPreparingDataForPrinting = true;
            Task prepareDataTask = new Task(() =>
            {
                try
                {
                    if (!LoadDataForCorrections(correctionList))
                    {
                        IsPreparingDataForPrinting = false;
                        MessageBoxEx.ShowDialog("Failed to prepare data for printing", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null);
                        return;
                    }

                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // If the window is already closed, the dispatcher work returns without
                        // printing and the busy flag stays set.
                        if (OwnerWindow == null || OwnerWindow.DialogResult != null)
                        {
                            return;
                        }

                        // Unlike PrintSelectedCorrection, this call has no local try/catch.
                        // Exceptions inside PrintCorrections are still caught and logged there.
                        PrintCorrections(correctionList, correctionPageType, (result) =>
                        {
                            if (result == false)
                            {
                                IsPreparingDataForPrinting = false;
                                return;
                            }

                            Task updateModelTask = new Task(() =>
                            {
                                try
                                {
                                    // After a successful print, the affected models reload their
                                    // corrections, so that they re-read state after the pages were
                                    // generated.
                                    foreach (SinglePaperProductCorrectionsModelBase model in modelsWithNotAppliedCorrections)
                                    {
                                        model.LoadCorrections();
                                    }

                                    IsPreparingDataForPrinting = false;
                                }
                                catch
                                {
                                    IsPreparingDataForPrinting = false;
                                }
                            });

                            updateModelTask.Start();
                        });
                    }));
                }
                catch (Exception)
                {
                    IsPreparingDataForPrinting = false;
                }
            });

            prepareDataTask.Start();
        }

        /// <summary>
        /// The LoadDataForCorrections
        /// </summary>
        /// <param name="correctionList">The correctionList<see cref="List{PaperProductCorrectionModel}"/></param>
        /// <returns>The <see cref="bool"/></returns>
        private bool LoadDataForCorrections(List<PaperProductCorrectionModel> correctionList)
        {
            // Makes sure every correction in the list has images before paging. It stops at the
            // first correction that cannot supply them, so later corrections are not attempted. An
            // empty list returns true.
            bool result = true;
            for (int index = 0; index < correctionList.Count; index++)
            {
                // Corrections that already hold at least one image need no work.
                if (correctionList[index].CorrectionImages is { Count: > 0 })
                {
                    continue;
                }

                // If another load is already running, for example one started by OnItemSelected,
                // this polls every 500 ms until it finishes instead of starting a second load. It
                // fails if that load left no images.
                if (correctionList[index].IsLoadingData == true)
                {
                    do
                    {
                        Thread.Sleep(500);
                    } while (correctionList[index].IsLoadingData);

                    if (correctionList[index].CorrectionImages is not { } || correctionList[index].CorrectionImages.Count == 0)
                    {
                        result = false;
                        break;
                    }

                    continue;
                }

                // Without a Parent no images can be loaded, so the batch fails.
                if (correctionList[index].Parent is not { } parent)
                {
                    result = false;
                    break;
                }

                // The load runs synchronously on the calling worker thread. A load that ends with
                // a null or empty image list counts as a failure.
                parent.LoadCorrectionImages(correctionList[index]);
                if (correctionList[index].CorrectionImages is not { } || correctionList[index].CorrectionImages.Count == 0)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        #region Printing

        /// <summary>
        /// Defines the <see cref="MultiCorrectionsDocumentPaginator" />
        /// </summary>
        private class MultiCorrectionsDocumentPaginator : DocumentPaginator
        {
            /// <summary>
            /// Defines the _correctionList
            /// </summary>
            private readonly List<PaperProductCorrectionModel> _correctionList;

            /// <summary>
            /// Defines the _postPrintAction
            /// </summary>
            private readonly Action _postPrintAction;

            /// <summary>
            /// Defines the _pagePrintingAction
            /// </summary>
            private readonly Action<int, int> _pagePrintingAction;

            /// <summary>
            /// Defines the _correctionCount
            /// </summary>
            private readonly int[] _correctionCount;

            /// <summary>
            /// Defines the _pageCount
            /// </summary>
            private readonly int _pageCount;

            /// <summary>
            /// Defines the _correctionPageType
            /// </summary>
            private readonly int _correctionPageType;

            /// <summary>
            /// Initializes a new instance of the <see cref="MultiCorrectionsDocumentPaginator"/> class.
            /// </summary>
            /// <param name="correctionList">The correctionList<see cref="List{PaperProductCorrectionModel}"/></param>
            /// <param name="correctionPageType">The correctionPageType<see cref="int"/></param>
            /// <param name="pagePrintingAction">The pagePrintingAction<see cref="Action{int, int}"/></param>
            /// <param name="postPrintAction">The postPrintAction<see cref="Action"/></param>
            public MultiCorrectionsDocumentPaginator(List<PaperProductCorrectionModel> correctionList, int correctionPageType, Action<int, int> pagePrintingAction = null, Action postPrintAction = null)
            {

                // Page counts are worked out once, here, so PageCount is fixed for the life of the
                // paginator. Every correction must already have a non-null CorrectionImages list,
                // which LoadDataForCorrections ensures before printing.
                _correctionList = correctionList;
                _postPrintAction = postPrintAction;
                _pagePrintingAction = pagePrintingAction;

                // _correctionCount[i] holds the number of pages that correction i contributes.
                // _pageCount is the sum of these. For example, if one correction's images have
                // page types 0, Tracing and 0, page type 1 counts 2 pages for it.
                _correctionCount = new int[_correctionList.Count];
                _correctionPageType = correctionPageType;
                _pageCount = 0;
                for (int ImageCounter = 0; ImageCounter < _correctionList.Count; ImageCounter++)
                {
                    int pagesPerCorrectionImage = 0;
                    // Page type 0 prints every image of every correction.
                    if (correctionPageType == 0)
                    {
                        pagesPerCorrectionImage = _correctionList[ImageCounter].CorrectionImages.Count;
                        _pageCount += pagesPerCorrectionImage;
                        _correctionCount[ImageCounter] = pagesPerCorrectionImage;
                    }

                    // Page type 1 counts only images whose CorrectionPageType is 0.
                    if (correctionPageType == 1)
                    {
                        for (int ii = 0; ii < _correctionList[ImageCounter].CorrectionImages.Count; ii++)
                        {
                            if (_correctionList[ImageCounter].CorrectionImages[ii].CorrectionPageType == 0)
                            {
                                pagesPerCorrectionImage += 1;
                            }
                        }

                        _pageCount += pagesPerCorrectionImage;
                        _correctionCount[ImageCounter] = pagesPerCorrectionImage;
                    }

                    // Page type 2 counts only Tracing images. For any page type other than 0, 1 or
                    // 2, every count stays 0, so PageCount is 0.
                    if (correctionPageType == 2)
                    {
                        for (int ii = 0; ii < _correctionList[ImageCounter].CorrectionImages.Count; ii++)
                        {
                            if (_correctionList[ImageCounter].CorrectionImages[ii].CorrectionPageType == CorrectionPageTypeEnum.Tracing)
                            {
                                pagesPerCorrectionImage += 1;
                            }
                        }

                        _pageCount += pagesPerCorrectionImage;
                        _correctionCount[ImageCounter] = pagesPerCorrectionImage;
                    }
                }
            }

            /// <summary>
            /// The GetPage
            /// </summary>
            /// <param name="pageNumber">The pageNumber<see cref="int"/></param>
            /// <returns>The <see cref="DocumentPage"/></returns>
            public override DocumentPage GetPage(int pageNumber)
            {
                // Maps an overall page number to a correction and an image index. It first skips
                // whole corrections by their page counts, then walks that correction's images and
                // counts only the qualifying ones. For example, with counts [3,2] in mode 0, page
                // 4 skips correction 0 (pageCounter becomes 3). In correction 1, image 0 leaves a
                // difference of 1, so pageCounter becomes 4, and image 1 gives 0, so the result is
                // correction 1, image 1.
                int correctionPageNumber = 0;
                int correctionIndex = 0;
                int pageCounter = 0;
                // Page numbers at or past the end return null rather than throwing.
                if (_pageCount <= pageNumber)
                {
                    return null;
                }

                for (int ii = 0; ii < _correctionCount.Length; ii++)
                {
                    if (pageCounter + _correctionCount[ii] <= pageNumber)
                    {
                        pageCounter += _correctionCount[ii];
                    }
                    else
                    {
                        // In modes 1 and 2 the image index cc keeps counting over all images, so
                        // correctionPageNumber ends up as an index into the full CorrectionImages
                        // list, not as the position among qualifying images.
                        for (int cc = 0; cc < _correctionList[ii].CorrectionImages.Count; cc++)
                        {
                            if (_correctionPageType == 0)
                            {
                                correctionPageNumber = pageNumber - pageCounter;
                                if (correctionPageNumber == 0)
                                {
                                    correctionPageNumber = cc;
                                    break;
                                }

                                pageCounter++;
                            }

                            if (_correctionPageType == 1)
                            {
                                if (_correctionList[ii].CorrectionImages[cc].CorrectionPageType == 0)
                                {
                                    correctionPageNumber = pageNumber - pageCounter;
                                    if (correctionPageNumber == 0)
                                    {
                                        correctionPageNumber = cc;
                                        break;
                                    }

                                    pageCounter++;
                                }

                            }

                            if (_correctionPageType == 2)
                            {
                                if (_correctionList[ii].CorrectionImages[cc].CorrectionPageType == CorrectionPageTypeEnum.Tracing)
                                {
                                    correctionPageNumber = pageNumber - pageCounter;
                                    if (correctionPageNumber == 0)
                                    {
                                        correctionPageNumber = cc;
                                        break;
                                    }

                                    pageCounter++;
                                }

                            }
                        }

                        correctionIndex = ii;
                        break;
                    }
                }

                // The image metadata and the bitmap are both fetched by the image index found
                // above.
                PaperChartCorrectionImage curCorrectionImage = _correctionList[correctionIndex].CorrectionImages[correctionPageNumber];
                BitmapSource curcorrectionImageSource = _correctionList[correctionIndex].GetBitmapSource(correctionPageNumber);

                // Dividing by ImageScale converts bitmap pixels to print units. For example, a
                // 1000-pixel-wide image with ImageScale 2 is laid out 500 units wide.
                float printScale = 1 / curCorrectionImage.ImageScale;
                Image imageControl = new Image
                {
                    Source = curcorrectionImageSource,
                    Stretch = System.Windows.Media.Stretch.Uniform,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Top
                };

                // These fallbacks apply only when PageSize has not been set to positive values.
                // PrintCorrections always sets it from the printable area.
                double pageWidth = PageSize.Width > 0 ? PageSize.Width : 793.70078740157477d; // 21 cm
                double pageHeigth = PageSize.Height > 0 ? PageSize.Height : 1122.5196850393699d; // 29.7 cm

                double imageSizeX = curcorrectionImageSource.PixelWidth * printScale;
                double imageSizeY = curcorrectionImageSource.PixelHeight * printScale;
                imageControl.Width = imageSizeX;
                imageControl.Height = imageSizeY;
                // A 20-unit left and top margin is added only when the image plus 40 units fits on
                // the page. For example, a 500-wide image on a 793.7-wide page gets a margin,
                // while a 780-wide image does not.
                double imageMarginX = (imageSizeX + 40) < pageWidth ? 20 : 0;
                double imageMarginY = (imageSizeY + 40) < pageHeigth ? 20 : 0;
                imageControl.Margin = new Thickness(imageMarginX, imageMarginY, 0, 0);
                imageControl.Measure(new Size(imageSizeX, imageSizeY));

                Size imagePanelSize = new Size(imageSizeX + imageMarginX, imageSizeY + imageMarginY);

                // When the page and the image differ in orientation, the image is rotated 90
                // degrees. Because the rotation turns it about its top-left corner, it is then
                // shifted right by the panel height so it lands back on the page, and the page
                // size is swapped to match.
                if ((PageSize.Width < PageSize.Height) != (imagePanelSize.Width < imagePanelSize.Height))
                {
                    imageControl.RenderTransform = new TransformGroup { Children = new TransformCollection { new RotateTransform(90), new TranslateTransform(imagePanelSize.Height, 0) } };
                    imageControl.Arrange(new Rect(imagePanelSize));
                    imagePanelSize = new Size(imagePanelSize.Height, imagePanelSize.Width);
                }
                else
                {
                    imageControl.Arrange(new Rect(imagePanelSize));
                }

                // The page, its bleed box and its content box are all the image panel, so each
                // page is sized to its image rather than to the printer page.
                DocumentPage NewDocumentPage = new DocumentPage(imageControl, imagePanelSize, new Rect(imagePanelSize), new Rect(imagePanelSize));

                // This reports the correction and the image index as each page is generated.
                // PrintCorrections uses it to mark that image as printed.
                _pagePrintingAction?.Invoke(correctionIndex, correctionPageNumber);

                // The post-print action fires when the last page is requested, which signals that
                // pagination has finished, not that the printer has finished the job.
                if ((pageNumber + 1) == PageCount)
                {
                    _postPrintAction?.Invoke();
                }

                return NewDocumentPage;
            }

            /// <summary>
            /// Gets a value indicating whether IsPageCountValid
            /// </summary>
            public override bool IsPageCountValid => true;

            /// <summary>
            /// Gets the PageCount
            /// </summary>
            public override int PageCount => _pageCount;

            /// <summary>
            /// Gets or sets the PageSize
            /// </summary>
            public override Size PageSize { get; set; }

            /// <summary>
            /// Gets the Source
            /// </summary>
            public override IDocumentPaginatorSource Source => null;
        }

        /// <summary>
        /// The PrintCorrections
        /// </summary>
        /// <param name="correctionList">The correctionList<see cref="List{PaperProductCorrectionModel}"/></param>
        /// <param name="correctionPageType">The correctionPageType<see cref="int"/></param>
        /// <param name="postPrintAction">The postPrintAction<see cref="Action{bool}"/></param>
        private void PrintCorrections(List<PaperProductCorrectionModel> correctionList, int correctionPageType, Action<bool> postPrintAction)
        {
            try
            {
                // This is the description given to the print queue's job settings before writing.
                string jobDescription = "Paper chart corrections";
                PrintDialog printDialog = new PrintDialog();
                Window mainWindow = System.Windows.Application.Current.MainWindow;
                // Force modal dialog to be initialized with owner window properly set
                // So the main window and the other owned windows won't grayout
                bool? dialogResult = null;
                try
                {
                    System.Windows.Application.Current.MainWindow = this.OwnerWindow;
                    dialogResult = printDialog.ShowDialog();
                }
                finally
                {
                    // The finally block restores the real main window even when ShowDialog throws.
                    System.Windows.Application.Current.MainWindow = mainWindow;
                }

                // Only an explicit confirmation prints. A cancel or a null result reports false to
                // the caller.
                if (dialogResult == true)
                {
                    PrintQueue printQueue = printDialog.PrintQueue;
                    printQueue.CurrentJobSettings.Description = jobDescription;

                    // WriteAsync returns before the pages are generated. Completion reaches the
                    // caller through the paginator's last-page action, not through a return value.
                    var xpsDocumentWriter = PrintQueue.CreateXpsDocumentWriter(printQueue);
                    MultiCorrectionsDocumentPaginator dp = new MultiCorrectionsDocumentPaginator(correctionList, correctionPageType, (correctionIndex, imageIndex) =>
                    {
                        // Each generated page sets the printed flag on its source image.
                        correctionList[correctionIndex].SetImagePrintedFlag(imageIndex);
                    }, () =>
                    {
                        postPrintAction?.Invoke(true);
                    })
                    {
                        // The printable area becomes PageSize, which GetPage uses for the
                        // orientation choice and the margin fit.
                        PageSize = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight)
                    };
                    xpsDocumentWriter.WriteAsync(dp);
                }
                else
                {
                    postPrintAction?.Invoke(false);
                }
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and shown, and postPrintAction is not
                // called, so a caller waiting for it gets no result.
                Logger.Log(Logger.LoggingType.Error, "[MultiplePaperProductCorrectionsViewModel.PrintCorrections]", string.Empty, ex);
                MessageBoxEx.ShowDialog("Error occured while printing", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null);
            }
        }
        #endregion

        /// <summary>
        /// The OnModelCollectionChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="NotifyCollectionChangedEventArgs"/></param>
        private void OnModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or reset in the model collection rebuilds every child view model
            // rather than patching the one item that changed.
            ReinitializeViewModelCollection();
        }

        /// <summary>
        /// The ReinitializeViewModelCollection
        /// </summary>
        private void ReinitializeViewModelCollection()
        {
            // A null collection clears the displayed view models.
            ObservableCollection<SinglePaperProductCorrectionsModelBase> modelsCollection = Model.CorrectionModels;
            if (modelsCollection == null)
            {
                CorrectionViewModels = null;
                return;
            }

            ObservableCollection<SinglePaperProductCorrectionsViewModel> viewModelCollection = new ObservableCollection<SinglePaperProductCorrectionsViewModel>();
            foreach (SinglePaperProductCorrectionsModelBase correctionModel in modelsCollection)
            {
                // Each child view model starts with both current filter modes, including the type
                // filter whether or not IsFilteringByTypeAvailable is set. The finished collection
                // is assigned in one step, so bindings see a single change.
                SinglePaperProductCorrectionsViewModel viewModel = new SinglePaperProductCorrectionsViewModel(correctionModel, true)
                {
                    CorrectionByStatusFilterMode = this.CorrectionByStatusFilterMode,
                    CorrectionByTypeFilterMode = this.CorrectionByTypeFilterMode
                };

                viewModelCollection.Add(viewModel);
            }

            CorrectionViewModels = viewModelCollection;
        }

        /// <summary>
        /// The ReinitializeCorrectionsViewSource
        /// </summary>
        private void ReinitializeCorrectionsViewSource()
        {
            // With no view models yet, as during construction, there is nothing to refresh.
            ObservableCollection<SinglePaperProductCorrectionsViewModel> viewModelCollection = CorrectionViewModels;
            if (viewModelCollection == null)
            {
                return;
            }

            // A temporary empty collection is assigned first, because the setter ignores
            // reassignment of the same instance. Switching to an empty collection and back raises
            // two notifications, which makes bound views re-read the filtered children.
            CorrectionViewModels = new ObservableCollection<SinglePaperProductCorrectionsViewModel>();

            bool isFilteringByTypeAvailable = this.IsFilteringByTypeAvailable;
            foreach (SinglePaperProductCorrectionsViewModel viewModel in viewModelCollection)
            {
                viewModel.CorrectionByStatusFilterMode = this.CorrectionByStatusFilterMode;
                // The type filter reaches the children only when filtering by type is available.
                // Otherwise they keep whatever type filter they already had.
                if (isFilteringByTypeAvailable)
                {
                    viewModel.CorrectionByTypeFilterMode = this.CorrectionByTypeFilterMode;
                }
            }

            CorrectionViewModels = viewModelCollection;
        }
    }
}
