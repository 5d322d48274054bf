/*
 * Holds one paper product's edition dates and its list of corrections for a vessel, and reports
 * changes to bindings through INotifyPropertyChanged. Subclasses fill the list and set correction
 * states by overriding the abstract methods. IsCorrectionCanBeApplied treats the list as ordered
 * and allows a correction only when every entry after it is applied.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL
{
    internal abstract class SinglePaperProductCorrectionsModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Set by every constructor; not read in this class.
        /// </summary>
        protected readonly int VesselId;
        /// <summary>
        /// Set only by the portfolio-item constructor, so it is null after the other two.
        /// </summary>
        protected readonly PaperPortfolioItemModel PaperPortfolioItem;

        private bool _isLoadingData;

        private BindingList<PaperProductCorrectionModel> _corrections;

        public abstract void LoadCorrections();
        public abstract void LoadCorrectionImages(PaperProductCorrectionModel correctionModel);
        public abstract bool SetPaperProductCorrectionState(PaperProductCorrectionModel correction, bool isApplied);

        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Leaves Corrections null, so IsCorrectionCanBeApplied returns null until a subclass sets
        /// the list.
        /// </summary>
        protected SinglePaperProductCorrectionsModelBase(int vesselId, string productName, string title,
            DateTime? editionDate, DateTime? newEditionDate)
        {
            VesselId = vesselId;
            Name = productName;
            Title = title;
            EditionDate = editionDate;
            NewEditionDate = newEditionDate;
        }

        /// <summary>
        /// The item must not be null, because its members are read at once for the name and both
        /// edition dates.
        /// </summary>
        protected SinglePaperProductCorrectionsModelBase(int vesselId, PaperPortfolioItemModel paperPortfolioItem, string title)
        {
            VesselId = vesselId;
            Name = paperPortfolioItem.ProductId;
            Title = title;
            EditionDate = paperPortfolioItem.EditionDate;
            PaperPortfolioItem = paperPortfolioItem;
            NewEditionDate = paperPortfolioItem.NewEditionDate;
        }

        protected SinglePaperProductCorrectionsModelBase(int vesselId, string chartName, string title,
            DateTime? editionDate, DateTime? newEditionDate, CorrectionInfoViewModel[] corrections)
            : this(vesselId, chartName, title, editionDate, newEditionDate)
        {
            // Each correction holds only a weak reference back to this model, so it does not keep
            // the model alive. A null array gives an empty list, not null. A publication's
            // corrections go by their week, as LoadCorrections makes them.
            Corrections = corrections != null 
                ? new BindingList<PaperProductCorrectionModel>(corrections
                    .Select(c => new PaperProductCorrectionModel(c, new WeakReference<SinglePaperProductCorrectionsModelBase>(this), this is SinglePaperPublicationCorrectionsModel))
                    .ToList())
                : new BindingList<PaperProductCorrectionModel>();
        }

        public string Name { get; private set; }
        public string Title { get; private set; }
        public DateTime? EditionDate { get; private set; }
        public DateTime? NewEditionDate { get; }
        public bool IsHasNewEdition => NewEditionDate.HasValue;

        public string Tooltip
        {
            get
            {
                if(IsHasNewEdition)
                {
                    // A date before today means the edition is out. A date of today or later gets
                    // the dated message, so a NewEditionDate of today still reads "to be
                    // available". The date uses the current culture's month names.
                    return NewEditionDate.Value < DateTime.Today
                        ? "New edition is available!"
                        : $"New edition to be available {((DateTime) NewEditionDate).ToString("dd-MMM-yyyy")}";
                }
                
                return string.Empty;
            }
        }

        public bool IsLoadingData
        {
            get { return _isLoadingData; }
            protected set
            {
                // Raises the event only on a real change, so setting the same value twice notifies
                // once.
                if (_isLoadingData != value)
                {
                    _isLoadingData = value;
                    RaisePropertyChanged(nameof(IsLoadingData));
                }
            }
        }

        public BindingList<PaperProductCorrectionModel> Corrections
        {
            get { return _corrections; }
            protected set
            {
                // Only swapping in a different list raises this event. Adding or removing items in
                // the same BindingList does not pass through here.
                if (ReferenceEquals(_corrections, value))
                {
                    return;
                }

                _corrections = value;
                RaisePropertyChanged(nameof(Corrections));
            }
        }
        
        /// <summary>
        /// Returns null when there is no list or the list does not contain the correction.
        /// Otherwise it returns true only if every entry after it is applied.
        /// </summary>
        public bool? IsCorrectionCanBeApplied(PaperProductCorrectionModel correction)
        {
            var corrections = Corrections;

            if (corrections == null || !corrections.Contains(correction))
            {
                return null;
            }

            var isPreviousCorrectionIsNotApplied = false;
            
            // Walks from the end toward the front and stops at the entry matching the correction.
            // For [A, B, C], checking A with C applied and B not applied gives false, while
            // checking C matches at once and gives true.
            for (var i = corrections.Count - 1; 0 <= i; i--)
            {
                var item = corrections[i];

                // The match uses each listed item's own kind: publication items compare year and
                // week, and others compare year and number.
                if (item.IsPublicationCorrection)
                {
                    if (item.CorrectionYear == correction.CorrectionYear && item.WeekNumber == correction.WeekNumber)
                    {
                        break;
                    }
                }
                else if (item.CorrectionYear == correction.CorrectionYear && item.Number == correction.Number)
                {
                    break;
                }
                
                if (!item.IsApplied)
                {
                    isPreviousCorrectionIsNotApplied = true;
                    break;
                }
            }

            return !isPreviousCorrectionIsNotApplied;
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the handler first keeps a handler removed on another thread from being
            // invoked after the null check.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
