/*
 * Presents the corrections of one paper product to a WPF view. It wraps a
 * SinglePaperProductCorrectionsModelBase and exposes a filtered ICollectionView over the model's
 * Corrections list, plus commands that print images and mark a correction applied or not applied.
 * Corrections, a selected correction's images and state changes are loaded or sent on background
 * tasks. The view is rebuilt or refiltered on the application dispatcher whenever the model raises
 * a Corrections change or a filter property changes. Printing goes through a nested
 * DocumentPaginator that renders one image per page and reports each printed image back to the
 * model. After the last page it may mark the correction applied without asking.
 */
using ZalroVan.BL;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Xps;
using ZalroVan.PortalService;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;

namespace ZalroVan.UI.Models
{
    internal class SinglePaperProductCorrectionsViewModel : INotifyPropertyChanged
    {
        private PaperProductCorrectionModel _selectedCorrection;
        private CorrectionByStatusFilterMode _correctionByStatusFilterMode;
        /// <summary>
        /// Bit mask of the correction types to show. Bit 1 is Update, bit 8 is Miscellaneous, and
        /// bits 2 and 4 split the temporary/preliminary group by cancellation and by the sign of
        /// Number. The value 15 has all four bits set and switches type filtering off.
        /// </summary>
        private int _correctionByTypeFilterMode;
        private bool _isSettingPaperProductCorrectionState;
        private ICollectionView _correctionsView;
        /// <summary>
        /// The Corrections list the current view was built from. It is compared by reference to
        /// choose between building a new view and only refiltering the existing one.
        /// </summary>
        private BindingList<PaperProductCorrectionModel> _previousCorrectionModelList;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The filters are set before Model is assigned. Setting the type filter to 15 therefore
        /// runs ReinitializeCorrectionsViewSource while Model is still null, which only clears the
        /// view and the remembered list.
        /// </summary>
        public SinglePaperProductCorrectionsViewModel(SinglePaperProductCorrectionsModelBase model, bool isPassive = false)
        {
            PrintActiveImageCommand = new DelegateCommand(PrintActiveImage);
            PrintAllImagesCommand = new DelegateCommand(PrintAllImages);
            PrintTracingsOnlyCommand = new DelegateCommand(PrintTracingsImages);
            PrintCorrectionsOnlyCommand = new DelegateCommand(PrintCorrectionsImages);
            MarkCorrectionAsAppliedCommand = new DelegateCommand(MarkCorrectionAsApplied);
            MarkCorrectionAsNotAppliedCommand = new DelegateCommand(MarkCorrectionAsNotApplied);

            CorrectionByStatusFilterMode = CorrectionByStatusFilterMode.All;
            CorrectionByTypeFilterMode = 15;

            Model = model;
            Model.PropertyChanged += (sender, args) =>
                {
                    // Only a change of Corrections rebuilds the view; every other model property
                    // change is ignored here.
                    if ("Corrections" != args.PropertyName)
                    {
                        return;
                    }

                    ReinitializeCorrectionsViewSource();
                };

            // A passive instance builds the view from corrections the model already holds.
            // Otherwise LoadCorrections runs on a background task, and the handler above builds
            // the view if the model then raises a Corrections change.
            if (isPassive)
            {
                ReinitializeCorrectionsViewSource();
            }
            else
            {
                new Task(() =>
                    {
                        Model.LoadCorrections();
                    }).Start();

            }
        }

        public ICommand PrintActiveImageCommand { get; private set; }
        public ICommand PrintAllImagesCommand { get; private set; }
        public ICommand PrintTracingsOnlyCommand { get; private set; }
        public ICommand PrintCorrectionsOnlyCommand { get; private set; }
        public ICommand MarkCorrectionAsAppliedCommand { get; private set; }
        public ICommand MarkCorrectionAsNotAppliedCommand { get; private set; }
        public SinglePaperProductCorrectionsModelBase Model { get; private set; }
        public Window OwnerWindow { get; set; }
        public bool IsFilteringByTypeAvailable { get; set; }
        /// <summary>
        /// Set to true at the start of every state-change request, whether or not the request later
        /// succeeds. Nothing in this class resets it.
        /// </summary>
        public bool IsAnyCorrectionStateChanged { get; set; }

        /// <summary>
        /// The setter raises a change so that bound controls pick up a replaced view instance.
        /// </summary>
        public ICollectionView CorrectionsView
        {
            get { return _correctionsView; }
            private set
            {
                _correctionsView = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True while a state-change request runs on its background task. It is cleared when the
        /// model call returns or throws, so the change event can be raised off the UI thread.
        /// </summary>
        public bool IsSettingPaperProductCorrectionState
        {
            get { return _isSettingPaperProductCorrectionState; }
            set
            {
                if (_isSettingPaperProductCorrectionState != value)
                {
                    _isSettingPaperProductCorrectionState = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string EditionString
        {
            get
            {
                // Returns null when the model has no edition date or the date equals
                // DateTime.MinValue. Otherwise the date is formatted as two-digit day and month
                // and four-digit year, separated by dashes, inside "(Edition ...)".
                return Model.EditionDate.HasValue && System.DateTime.MinValue != Model.EditionDate.Value
                           ? string.Format("(Edition {0})", Model.EditionDate.Value.ToString("dd-MM-yyyy"))
                           : null;
            }
        }

        public PaperProductCorrectionModel SelectedCorrection
        {
            get { return _selectedCorrection; }
            set
            {
                // Assigning the instance that is already selected does nothing. A new instance
                // raises the change and may start loading its images.
                if (ReferenceEquals(_selectedCorrection, value))
                {
                    return;
                }

                _selectedCorrection = value;
                RaisePropertyChanged();
                OnSelectedCorrectionChanged();
            }
        }

        public bool IsExpanded { get; set; }

        public bool IsSelected { get; set; }

        public CorrectionByStatusFilterMode CorrectionByStatusFilterMode
        {
            get
            {
                return _correctionByStatusFilterMode;
            }
            set
            {
                // A real change of the status filter rebuilds or refilters the view.
                if (_correctionByStatusFilterMode != value)
                {
                    _correctionByStatusFilterMode = value;
                    RaisePropertyChanged();
                    ReinitializeCorrectionsViewSource();
                }
            }
        }

        public int CorrectionByTypeFilterMode
        {
            get
            {
                return _correctionByTypeFilterMode;
            }
            set
            {
                // A real change of the type mask rebuilds or refilters the view.
                if (_correctionByTypeFilterMode != value)
                {
                    _correctionByTypeFilterMode = value;
                    RaisePropertyChanged();
                    ReinitializeCorrectionsViewSource();
                }
            }
        }

        protected virtual void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            // The handler is copied first so that an unsubscribe between the null check and the
            // call cannot lead to a null invocation. Events are raised on whichever thread sets
            // the property.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Loads images only for a correction that still needs them. It skips when nothing is
        /// selected, when CorrectionImages is already non-null (even if empty), or when
        /// IsLoadingData reports a load in progress. The selection is captured in a local, so the
        /// task loads images for the correction selected now even if the selection changes before
        /// it runs.
        /// </summary>
        private void OnSelectedCorrectionChanged()
        {
            PaperProductCorrectionModel selectedCorrection = SelectedCorrection;
            if (null == selectedCorrection || null != selectedCorrection.CorrectionImages || selectedCorrection.IsLoadingData)
            {
                return;
            }

            new Task(() =>
                {
                    Model.LoadCorrectionImages(selectedCorrection);
                }).Start();
        }

        private void PrintActiveImage(object parameter)
        {
            PaperProductCorrectionModel currentCorrection = SelectedCorrection;
            // Like the other print commands, this does nothing when no correction is selected or
            // the correction has no images.
            if (null == currentCorrection || (null == currentCorrection.CorrectionImages || currentCorrection.CorrectionImages.Count < 1))
            {
                return;
            }

            // Prints a single page, the image at ActiveCorrectionImageIndex.
            List<int> list = new List<int> { SelectedCorrection.ActiveCorrectionImageIndex };
            PrintImages(list, currentCorrection);
        }

        private void PrintAllImages(object parameter)
        {
            PaperProductCorrectionModel currentCorrection = SelectedCorrection;
            if (null == currentCorrection || (null == currentCorrection.CorrectionImages || currentCorrection.CorrectionImages.Count < 1))
            {
                return;
            }

            // Collects every image index; for example, three images give the list [0, 1, 2].
            List<int> list = new List<int>();
            for (int i = 0; i < SelectedCorrection.CorrectionImages.Count; i++)
            {
                list.Add(i);
            }

            PrintImages(list, currentCorrection);
        }

        private void PrintTracingsImages(object parameter)
        {
            PaperProductCorrectionModel currentCorrection = SelectedCorrection;
            if (null == currentCorrection || (null == currentCorrection.CorrectionImages || currentCorrection.CorrectionImages.Count < 1))
            {
                return;
            }

            // Keeps the indices of Tracing pages only. If none match, the list is empty, the print
            // dialog still opens, and the paginator has zero pages.
            List<int> list = new List<int>();
            for (int i = 0; i < SelectedCorrection.CorrectionImages.Count; i++)
            {
                if (CorrectionPageTypeEnum.Tracing == SelectedCorrection.CorrectionImages[i].CorrectionPageType)
                {
                    list.Add(i);
                }
            }

            PrintImages(list, currentCorrection);
        }

        private void PrintCorrectionsImages(object parameter)
        {
            PaperProductCorrectionModel currentCorrection = SelectedCorrection;
            if (null == currentCorrection || (null == currentCorrection.CorrectionImages || currentCorrection.CorrectionImages.Count < 1))
            {
                return;
            }

            // Keeps the indices of Correction pages only, with the same empty-list behaviour as
            // the tracing filter.
            List<int> list = new List<int>();
            for (int i = 0; i < SelectedCorrection.CorrectionImages.Count; i++)
            {
                if (CorrectionPageTypeEnum.Correction == SelectedCorrection.CorrectionImages[i].CorrectionPageType)
                {
                    list.Add(i);
                }
            }

            PrintImages(list, currentCorrection);
        }

        /// <summary>
        /// Shows the print dialog and, on confirmation, writes the chosen images to the selected
        /// queue at the dialog's printable-area size. Exceptions raised while showing the dialog or
        /// starting the write are logged and reported in an error box.
        /// </summary>
        private void PrintImages(List<int> imageIndices, PaperProductCorrectionModel model)
        {
            try
            {
                string description = "Paper product correction " + SelectedCorrection.CorrectionString;

                PrintDialog dialog = new PrintDialog();
                Window mainWindow = Application.Current.MainWindow;

                bool? dialogResult;

                try
                {
                    // OwnerWindow is made the application's main window only while the dialog is
                    // open. The finally block puts the previous main window back even if
                    // ShowDialog throws.
                    Application.Current.MainWindow = OwnerWindow;
                    dialogResult = dialog.ShowDialog();
                }
                finally
                {
                    Application.Current.MainWindow = mainWindow;
                }

                // A cancelled or closed dialog yields false or null, and nothing is printed in
                // either case.
                if (dialogResult.GetValueOrDefault())
                {
                    PrintQueue printQueue = dialog.PrintQueue;
                    printQueue.CurrentJobSettings.Description = description;

                    XpsDocumentWriter writer = PrintQueue.CreateXpsDocumentWriter(printQueue);

                    // The paginator calls model.SetImagePrintedFlag with each rendered image
                    // index. After the last page, the callback marks the correction applied
                    // silently, but only when it is not already applied, every image has been
                    // printed, and the parent model allows it. A null answer from
                    // IsCorrectionCanBeApplied counts as not allowed here.
                    var paginator = new CorrectionsDocumentPaginator(model, imageIndices, model.SetImagePrintedFlag, () =>
                        {
                            if (model.IsApplied)
                            {
                                return;
                            }

                            if (model.IsAllImagesPrinted && IsCorrectionCanBeApplied(model).GetValueOrDefault())
                            {
                                SetPaperProductCorrectionState(model, true, true);
                            }
                        })
                    {
                        PageSize = new Size(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight)
                    };

                    // The write is asynchronous. Page rendering and the callbacks above happen as
                    // the paginator is asked for pages, and this method does not wait for that.
                    writer.WriteAsync(paginator);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Logger.LoggingType.Error,
                           "[SinglePaperProductCorrectionsViewModel.PrintAllImages]",
                           string.Empty,
                           ex);

                MessageBoxEx.ShowDialog("Error occured while printing", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
            }
        }

        private void MarkCorrectionAsApplied(object parameter)
        {
            PaperProductCorrectionModel currentCorrection = SelectedCorrection;
            if (currentCorrection == null)
            {
                return;
            }

            // An unknown answer (no correction parent) is treated as allowed here through
            // GetValueOrDefault(true). This is the opposite of the automatic mark after printing,
            // which treats null as not allowed. A definite false stops the change with an error
            // box.
            if (!IsCorrectionCanBeApplied(currentCorrection).GetValueOrDefault(true))
            {
                MessageBoxEx.ShowDialog("Corrections have to be applied continiously",
                                        "Error",
                                        MessageBoxEx.MessageBoxExButton.Ok,
                                        MessageBoxEx.IconType.Error);
                return;
            }

            SetPaperProductCorrectionState(currentCorrection, true);
        }

        private void MarkCorrectionAsNotApplied(object parameter)
        {
            PaperProductCorrectionModel currentCorrection = SelectedCorrection;
            if (currentCorrection == null)
            {
                return;
            }

            // Unmarking has no ordering check; only applying asks the parent model.
            SetPaperProductCorrectionState(currentCorrection, false);
        }

        /// <summary>
        /// Sets the busy and changed flags on the calling thread, then calls the model on a
        /// background task. On success the corrections are reloaded so the list reflects the new
        /// state. When the model returns false, an error box is shown unless isSilent is set, which
        /// the automatic mark after printing does. An exception clears the busy flag and ends the
        /// task without a reload or a message.
        /// </summary>
        private void SetPaperProductCorrectionState(PaperProductCorrectionModel correction, bool isApplied, bool isSilent = false)
        {
            IsSettingPaperProductCorrectionState = true;
            IsAnyCorrectionStateChanged = true;
            new Task(() =>
                {
                    try
                    {
                        bool result = Model.SetPaperProductCorrectionState(correction, isApplied);
                        IsSettingPaperProductCorrectionState = false;

                        if (!result)
                        {
                            if (!isSilent)
                            {
                                MessageBoxEx.ShowDialog("Failed to update correction state",
                                                        "Error",
                                                        MessageBoxEx.MessageBoxExButton.Ok,
                                                        MessageBoxEx.IconType.Error);
                            }

                            return;
                        }

                        Model.LoadCorrections();
                    }
                    catch (Exception)
                    {
                        IsSettingPaperProductCorrectionState = false;
                    }
                }).Start();
        }

        /// <summary>
        /// Returns null when the correction or its Parent is null; otherwise it defers to the
        /// parent model's check. Each caller decides for itself what null means.
        /// </summary>
        public static bool? IsCorrectionCanBeApplied(PaperProductCorrectionModel correction)
        {
            if (null == correction)
            {
                return null;
            }

            SinglePaperProductCorrectionsModelBase parentCorrection = correction.Parent;
            return parentCorrection == null ? (bool?)null : parentCorrection.IsCorrectionCanBeApplied(correction);
        }

        /// <summary>
        /// Can be reached from the constructor, the filter setters and the model's Corrections
        /// change, possibly off the UI thread, so all view work is posted to the dispatcher. With
        /// no model or no list, the view and the remembered list are cleared at once.
        /// </summary>
        private void ReinitializeCorrectionsViewSource()
        {
            BindingList<PaperProductCorrectionModel> bindingList = Model != null
                                                                       ? Model.Corrections
                                                                       : null;

            if (bindingList == null)
            {
                CorrectionsView = null;
                _previousCorrectionModelList = null;
                return;
            }

            // A different list instance, or no view yet, gets a new default view over a ToList
            // snapshot. Later changes to the binding list itself do not appear until the view is
            // rebuilt. The same list keeps its view and only gets a fresh filter and a Refresh.
            if (!ReferenceEquals(_previousCorrectionModelList, bindingList) || CorrectionsView == null)
            {
                Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {
                    var correctionViewSource = CollectionViewSource.GetDefaultView(bindingList.ToList());
                    correctionViewSource.Filter = GetCorrectionsFilter();
                    CorrectionsView = correctionViewSource;
                    _previousCorrectionModelList = bindingList;
                }));

                return;
            }

            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                CorrectionsView.Filter = GetCorrectionsFilter();
                CorrectionsView.Refresh();
            }));
        }

        private Predicate<object> GetCorrectionsFilter()
        {
            // A null filter shows every item. It is used only when the status filter is All and
            // the type mask is 15; otherwise an item must pass both checks.
            if (CorrectionByStatusFilterMode == CorrectionByStatusFilterMode.All &&
                15 == CorrectionByTypeFilterMode)
            {
                return null;
            }

            return o => IsFilterByStatusPassed(o) && IsFilterByTypePassed(o);
        }

        private bool IsFilterByStatusPassed(object obj)
        {
            // Items that are not PaperProductCorrectionModel are hidden, as are unknown status
            // modes.
            PaperProductCorrectionModel correctionObj = obj as PaperProductCorrectionModel;
            if (correctionObj == null)
            {
                return false;
            }

            switch (CorrectionByStatusFilterMode)
            {
                case CorrectionByStatusFilterMode.All:
                    return true;

                case CorrectionByStatusFilterMode.Applied:
                    return correctionObj.IsApplied;

                case CorrectionByStatusFilterMode.NotApplied:
                    return !correctionObj.IsApplied;

                default:
                    return false;
            }
        }

        private bool IsFilterByTypePassed(object obj)
        {
            PaperProductCorrectionModel correctionObj = obj as PaperProductCorrectionModel;
            if (correctionObj == null)
            {
                return false;
            }

            // Update needs bit 1 and Miscellaneous needs bit 8. Temporary, Preliminary and
            // TemporaryOrPreliminary pass on bit 2 when not cancelled with a Number above zero,
            // and on bit 4 when cancelled or with a Number below zero. An uncancelled correction
            // with Number exactly zero matches neither. For example, a cancelled Temporary passes
            // under mask 6 through bit 4 but fails under mask 2. Other types are always hidden.
            int filterMode = CorrectionByTypeFilterMode;
            switch (correctionObj.CorrectionType)
            {
                case CorrectionTypeEnum.Update:
                    return (1 & filterMode) != 0;
                case CorrectionTypeEnum.Temporary:
                case CorrectionTypeEnum.Preliminary:
                case CorrectionTypeEnum.TemporaryOrPreliminary:
                    return ((2 & filterMode) != 0 && !correctionObj.IsCancelled && 0 < correctionObj.Number) ||
                           ((4 & filterMode) != 0 && (correctionObj.IsCancelled || correctionObj.Number < 0));
                case CorrectionTypeEnum.Miscellaneous:
                    return (8 & filterMode) != 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Produces one page per entry of the index list, so page n shows image _imageIndices[n].
        /// Both callbacks are optional.
        /// </summary>
        private class CorrectionsDocumentPaginator : DocumentPaginator
        {
            private readonly PaperProductCorrectionModel _correctionModel;
            private readonly List<int> _imageIndices;
            private readonly Action<int> _pagePrintingAction;
            private readonly Action _printingFinishedAction;

            public CorrectionsDocumentPaginator(PaperProductCorrectionModel correctionModel, List<int> imageIndices, Action<int> pagePrintingAction = null, Action printingFinishedAction = null) 
            {
                _correctionModel = correctionModel;
                _imageIndices = imageIndices;
                _pagePrintingAction = pagePrintingAction;
                _printingFinishedAction = printingFinishedAction;
            }

            /// <summary>
            /// Builds the page from the correction's bitmap. Its size is pixel size times
            /// 1/ImageScale; for example, 2000 pixels at ImageScale 2 give 1000 units. The
            /// printed-flag callback runs for every request, so a page requested twice is reported
            /// twice.
            /// </summary>
            public override DocumentPage GetPage(int pageNumber)
            {
                int correctionImageIndex = _imageIndices[pageNumber];
                PaperChartCorrectionImage correctionImage = _correctionModel.CorrectionImages[correctionImageIndex];

                var bitmapSource = _correctionModel.GetBitmapSource(correctionImageIndex);
                var realDpiFactor = (1.0f / correctionImage.ImageScale);
                Image image = new Image
                    {
                        Source = bitmapSource,
                        Stretch = System.Windows.Media.Stretch.Uniform,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        VerticalAlignment = VerticalAlignment.Top
                    };

                // Fallback dimensions are used only when PageSize is not positive. PrintImages
                // always sets PageSize from the dialog's printable area.
                var pageWidth = PageSize.Width > 0 ? PageSize.Width : 793.7007874015748;
                var pageHeight = PageSize.Height > 0 ? PageSize.Height : 1122.51968503937;

                var imageRealDpiWidth = bitmapSource.PixelWidth * realDpiFactor;
                var imageRealDpiHeight = bitmapSource.PixelHeight * realDpiFactor;

                image.Width = imageRealDpiWidth;
                image.Height = imageRealDpiHeight;

                // A 20-unit margin is added on each axis only where the image plus 40 fits. On an
                // 800-wide page, an image 700 wide gets the margin (740 < 800), while one 780 wide
                // gets none.
                var marginLeft = imageRealDpiWidth + 40.0 < pageWidth ? 20 : 0;
                var marginTop = imageRealDpiHeight + 40.0 < pageHeight ? 20 : 0;
                image.Margin = new Thickness(marginLeft, marginTop, 0, 0);

                image.Measure(new Size(imageRealDpiWidth, imageRealDpiHeight));

                Size pageDocumentSize = new Size(image.Width + image.Margin.Left, image.Height + image.Margin.Top);

                // Orientation compares strict less-than, so a square page or image counts as
                // landscape. This test reads PageSize itself rather than the fallback values.
                bool isPageOrientationPortrait = PageSize.Width < PageSize.Height;
                bool isDocumentOrientationPortrait = pageDocumentSize.Width < pageDocumentSize.Height;

                // When page and image area differ in orientation, the image is rotated 90 degrees
                // and shifted right by the area's height. This keeps the rotated image in positive
                // coordinates, and the page size then swaps its width and height.
                if (isPageOrientationPortrait != isDocumentOrientationPortrait)
                {
                    image.RenderTransform = new System.Windows.Media.TransformGroup
                        {
                            Children = new System.Windows.Media.TransformCollection
                                {
                                    new System.Windows.Media.RotateTransform(90),
                                    new System.Windows.Media.TranslateTransform(pageDocumentSize.Height, 0)
                                }
                        };
                    image.Arrange(new Rect(pageDocumentSize));
                    pageDocumentSize = new Size(pageDocumentSize.Height, pageDocumentSize.Width);
                }
                else
                {
                    image.Arrange(new Rect(pageDocumentSize));
                }
         
                // The same rectangle serves as page size, bleed box and content box, so nothing is
                // cropped beyond the image area and its margin.
                DocumentPage page = new DocumentPage(image, pageDocumentSize, new Rect(pageDocumentSize), new Rect(pageDocumentSize));

                if (_pagePrintingAction != null)
                {
                    _pagePrintingAction(correctionImageIndex);
                }

                // The finished callback runs when the highest page number is requested; with three
                // pages, that is pageNumber 2.
                if (_printingFinishedAction != null && pageNumber + 1 == PageCount)
                {
                    _printingFinishedAction();
                }

                return page;
            }

            public override bool IsPageCountValid
            {
                // The count is known up front from the index list, so it is always reported as
                // valid.
                get { return true; }
            }

            public override int PageCount
            {
                get { return _imageIndices.Count; }
            }

            public override Size PageSize { get; set; }

            public override IDocumentPaginatorSource Source
            {
                get { return null; }
            }
        }
    }
}
