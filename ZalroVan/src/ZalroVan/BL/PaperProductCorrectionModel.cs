/*
 * Represents one chart correction entry for display. It derives a short label and a multi-line
 * description from a CorrectionInfoViewModel, tracks loading and rendering state, and holds the
 * correction images with a printed flag for each one. The label and description are built lazily
 * and cached, and UpdateCorrectionInfo swaps the info and clears only the cached description.
 * Assigning CorrectionImages resets the printed flags and selects the first image. ActiveImage
 * decodes the selected image, or starts a background task that raises ActiveImage again so
 * bindings re-read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using DateTimeConverter = ZalroVan.UI.Converters.DateTimeConverter;

namespace ZalroVan.BL
{
    class PaperProductCorrectionModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Held weakly so that this entry does not keep its parent alive; read it through Parent.
        /// </summary>
        private readonly WeakReference<SinglePaperProductCorrectionsModelBase> _parent;
        private CorrectionInfoViewModel _correctionInfo;
        private string _correctionString;
        private string _description;
        private bool _isLoadingData;
        private bool _isNotAvailable;
        private bool _isLoadingFailed;
        private bool _isRendering;
        private int _activeCorrectionImageIndex;
        private List<ZalroVan.PortalService.PaperChartCorrectionImage> _correctionImages;
        /// <summary>
        /// Holds one flag per entry in CorrectionImages, with the same length, and is reallocated
        /// all false whenever the list is replaced.
        /// </summary>
        private bool[] _printedImageFlags;
        /// <summary>
        /// Counts the background tasks started by ActiveImage. A task that sees a count above one
        /// after its own increment returns before prefetching.
        /// </summary>
        private int _localTaskCount;

        public event PropertyChangedEventHandler PropertyChanged;

        public PaperProductCorrectionModel(CorrectionInfoViewModel correctionInfo, WeakReference<SinglePaperProductCorrectionsModelBase> parent, bool isPublicationCorrection)
        {
            _correctionInfo = correctionInfo;
            _parent = parent;
            IsPublicationCorrection = isPublicationCorrection;
        }

        public SinglePaperProductCorrectionsModelBase Parent
        {
            get
            {
                SinglePaperProductCorrectionsModelBase sessionModel;
                // Returns null once the parent has been collected, so callers must handle a null
                // parent.
                _parent.TryGetTarget(out sessionModel);
                return sessionModel;
            }
        }

        public bool IsExpanded { get; set; }

        public bool IsSelected { get; set; }

        public bool IsPublicationCorrection { get; private set; }

        public int PublicationYear
        {
            // A missing value in the info becomes 0 through GetValueOrDefault, and the same holds
            // for the three properties below.
            get { return _correctionInfo.PublicationYear.GetValueOrDefault(); }
        }

        public int CorrectionYear
        {
            get { return _correctionInfo.Year.GetValueOrDefault(); }
        }

        public int Number
        {
            get { return _correctionInfo.NmNumber.GetValueOrDefault(); }
        }

        public int WeekNumber
        {
            get { return _correctionInfo.PublicationWeekNumber.GetValueOrDefault(); }
        }

        public CorrectionTypeEnum CorrectionType
        {
            get { return _correctionInfo != null ? _correctionInfo.CorrectionType : CorrectionTypeEnum.Update; }
        }

        public string CorrectionString
        {
            get
            {
                // The label is computed once and cached. UpdateCorrectionInfo does not clear this
                // cache, so the label keeps the info that was current at its first read.
                if (_correctionString == null)
                {
                    if (!IsPublicationCorrection)
                    {
                        string correctionType = "(?)";
                        // Any type not listed below keeps the "(?)" marker.
                        switch (_correctionInfo.CorrectionType)
                        {
                            case CorrectionTypeEnum.Update:
                                correctionType = string.Empty;
                                break;
                            case CorrectionTypeEnum.Miscellaneous:
                                correctionType = "(Misc)";
                                break;
                            case CorrectionTypeEnum.Preliminary:
                                correctionType = "(P)";
                                break;
                            case CorrectionTypeEnum.Temporary:
                                correctionType = "(T)";
                                break;
                            case CorrectionTypeEnum.TemporaryOrPreliminary:
                                correctionType = "(TorP)";
                                break;
                        }

                        int? nmNumber = _correctionInfo.NmNumber;
                        // A negative number marks a cancellation: the suffix is appended here, and
                        // Math.Abs drops the sign below.
                        if (nmNumber != null && nmNumber < 0)
                        {
                            correctionType += " (Canc.)";
                        }

                        // Example: number -12, Temporary, Year 2015 gives "12(T) (Canc.)/15",
                        // while number 5, Update, Year 2015 gives "5/15". A null Year formats as
                        // empty, which leaves a trailing slash.
                        this._correctionString = String.Format("{0}{1}/{2}", Math.Abs(_correctionInfo.NmNumber.GetValueOrDefault()), correctionType, _correctionInfo.Year % 100);
                    }
                    else
                    {
                        // Publication corrections show the week form, e.g. week 12, Year 2015
                        // gives "wk12/15".
                        this._correctionString = String.Format("wk{0}/{1}", _correctionInfo.PublicationWeekNumber.GetValueOrDefault(), _correctionInfo.Year % 100);
                    }
                }

                return _correctionString;
            }

        }

        /// <summary>
        /// These long names appear only in Description, while CorrectionString uses the short
        /// bracketed codes.
        /// </summary>
        private static string CorrectionTypeToString(CorrectionTypeEnum correctionType)
        {
            switch (correctionType)
            {
                case CorrectionTypeEnum.Update:
                    return "Update";
                case CorrectionTypeEnum.Miscellaneous:
                    return "Miscellaneous";
                case CorrectionTypeEnum.Preliminary:
                    return "Preliminary Notice";
                case CorrectionTypeEnum.Temporary:
                    return "Temporary Notice";
                case CorrectionTypeEnum.TemporaryOrPreliminary:
                    return "Temporary or Preliminary Notice";
                default:
                    return "<Unknown>";
            }
        }

        public string Description
        {
            get
            {
                // Cached like CorrectionString, but UpdateCorrectionInfo resets this cache so the
                // text is rebuilt from the new info.
                if (_description == null)
                {
                    string description = "Correction number: " + this.CorrectionString;
                    // A null week number appends nothing after "Week: ".
                    if (!IsPublicationCorrection) description += "\nWeek: " + _correctionInfo.PublicationWeekNumber;
                    if (!IsPublicationCorrection && _correctionInfo.CorrectionType != CorrectionTypeEnum.Update)
                    {
                        // Update entries get no Type line. Example: NmNumber -3 with Preliminary
                        // gives "Type: Cancellation for Preliminary Notice", followed by "
                        // (Cancelled)" when IsCancelled is true.
                        description += "\nType: " + ((_correctionInfo.NmNumber ?? 0) < 0 ? "Cancellation for " : string.Empty) + CorrectionTypeToString(_correctionInfo.CorrectionType);
                        if (_correctionInfo.IsCancelled == true)
                        {
                            description += " (Cancelled)";
                        }
                    }

                    description += "\nStatus: " + (IsApplied ? "Applied" : "NotApplied");

                    // The applied-date line needs a real date. DateTime.MinValue counts as no
                    // date, even though IsApplied is already true for it.
                    if (IsApplied
                       && _correctionInfo.DateApplied.HasValue
                       && DateTime.MinValue != _correctionInfo.DateApplied.Value)
                    {
                        description += "\nApplied date: " + new DateTimeConverter().Convert(_correctionInfo.DateApplied.Value, null, "ShowUTC", null);
                    }

                    this._description = description;
                }

                return _description;
            }
        }
        
        public bool IsAllImagesPrinted
        {
            get
            {
                // An empty or missing list counts as not printed; otherwise All would return true
                // for zero flags.
                if (_printedImageFlags == null || _printedImageFlags.Length < 1)
                {
                    return false;
                }
                return _printedImageFlags.All(f => f);
            }
        }

        public bool IsApplied
        {
            // Applied only means that a date is present; the date's value is not checked here.
            get { return _correctionInfo.DateApplied.HasValue; }
        }

        public bool IsCancelled
        {
            get { return _correctionInfo.IsCancelled == true; }
        }

        public bool IsLoadingData
        {
            get { return _isLoadingData; }
            set
            {
                if (_isLoadingData != value)
                {
                    // Starting a load first clears the previous outcome flags, so their
                    // notifications fire before the one for the loading flag.
                    if (value)
                    {
                        IsNotAvailable = false;
                        IsLoadingFailed = false;
                    }

                    _isLoadingData = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsNotAvailable
        {
            get { return _isNotAvailable; }
            set
            {
                if (_isNotAvailable != value)
                {
                    _isNotAvailable = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsLoadingFailed
        {
            get { return _isLoadingFailed; }
            set
            {
                if (_isLoadingFailed != value)
                {
                    _isLoadingFailed = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsRendering
        {
            get { return _isRendering; }
            set
            {
                if (_isRendering != value)
                {
                    _isRendering = value;
                    RaisePropertyChanged();
                }
            }
        }

        public int ActiveCorrectionImageIndex
        {
            get { return _activeCorrectionImageIndex; }
            set
            {
                if (_activeCorrectionImageIndex != value)
                {
                    _activeCorrectionImageIndex = value;
                    RaisePropertyChanged();
                    // ActiveImage is computed from this index, so its listeners are notified too.
                    RaisePropertyChanged("ActiveImage");
                }
            }
        }

        public BitmapSource ActiveImage
        {
            get
            {
                // With no list or an out-of-range index there is nothing to show, so rendering is
                // marked as done.
                if (this.CorrectionImages == null || this.ActiveCorrectionImageIndex < 0 || this.CorrectionImages.Count - 1 < this.ActiveCorrectionImageIndex)
                {
                    IsRendering = false;
                    return null;
                }

                try
                {
                    // When Image already holds bytes, they are decoded at once. The bitmap is
                    // frozen so that WPF allows threads other than the creating one to read it.
                    if (this.CorrectionImages[ActiveCorrectionImageIndex].Image != null)
                    {
                        BitmapImage convertedImage = new BitmapImage();
                        convertedImage.BeginInit();
                        convertedImage.StreamSource = new System.IO.MemoryStream(this.CorrectionImages[ActiveCorrectionImageIndex].Image);
                        convertedImage.EndInit();
                        convertedImage.Freeze();
                        IsRendering = false;
                        return convertedImage;
                    }

                    // The index is captured here so that the prefetch loop starts from the image
                    // that was requested.
                    int currentIndex = this.ActiveCorrectionImageIndex;

                    IsRendering = true;
                    // else: image hasn't been converted yet - fetch it asynchronously
                    Task task = new Task(() =>
                    {
                        this._localTaskCount++;
                        if (this.CorrectionImages[ActiveCorrectionImageIndex].ImageData != null)
                        {
                            IsRendering = false;
                        }
                        this.RaisePropertyChanged("ActiveImage");
                        // if those were more than one task running - last one or two should do (as any missed image does not cost much processing)
                        if (this._localTaskCount > 1)
                        {
                            this._localTaskCount--;
                            return;
                        }

                        // Reads ImageData of up to two following images and discards the values.
                        // For example, currentIndex 3 in a list of 5 reads only index 4.
                        for (int i = currentIndex + 1; i < currentIndex + 3 && i < this.CorrectionImages.Count; i++)
                        {
                            byte[] localCopy = this.CorrectionImages[i].ImageData;
                        }

                        this._localTaskCount--;
                    });
                    task.Start();
                    // The caller gets null now and can only get a bitmap on a later read, after
                    // the change notification.
                    return null;
                }
                catch (Exception)
                {
                    // A decode failure yields null and leaves IsRendering as it was.
                    return null;
                }
            }
        }

        /// <summary>
        /// Swaps the info behind this entry and forces Description to be rebuilt, while the cached
        /// CorrectionString and the images are kept.
        /// </summary>
        public void UpdateCorrectionInfo(CorrectionInfoViewModel correctionInfo)
        {
            _correctionInfo = correctionInfo;
            _description = null;
            RaisePropertyChanged("IsApplied");
            RaisePropertyChanged("Description");
        }

        public List<ZalroVan.PortalService.PaperChartCorrectionImage> CorrectionImages
        {
            get { return _correctionImages; }
            set
            {
                if (_correctionImages != value)
                {
                    _correctionImages = value;
                    // The printed flags start all false for the new list, so IsAllImagesPrinted
                    // stays false until every image is flagged again.
                    _printedImageFlags = value != null ? new bool[value.Count] : null;

                    RaisePropertyChanged("CorrectionImages");
                    if (_correctionImages != null && _correctionImages.Count > 0)
                    {
                        // If the index is already 0, its setter raises nothing, which is why
                        // ActiveImage is also raised explicitly below.
                        ActiveCorrectionImageIndex = 0;
                    }

                    RaisePropertyChanged("ActiveImage");
                }
            }
        }

        /// <summary>
        /// Decodes ImageData, rather than the Image that ActiveImage uses, for any index on demand.
        /// It returns null for a bad index or a decode failure and never changes IsRendering.
        /// </summary>
        public BitmapSource GetBitmapSource(int index)
        {
            if (this.CorrectionImages == null || index < 0 || this.CorrectionImages.Count - 1 < index)
            {
                return null;
            }

            try
            {
                BitmapImage convertedImage = new BitmapImage();
                convertedImage.BeginInit();
                convertedImage.StreamSource = new System.IO.MemoryStream(this.CorrectionImages[index].ImageData);
                convertedImage.EndInit();
                convertedImage.Freeze();
                return convertedImage;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void SetImagePrintedFlag(int index)
        {
            // An index past the end is ignored. The flags set here are what IsAllImagesPrinted
            // checks.
            if (this._printedImageFlags != null && index < this._printedImageFlags.Length)
            {
                this._printedImageFlags[index] = true;
            }

        }

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot leave a null delegate. CallerMemberName supplies the calling
        /// property's name.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
