/*
 * Abstract, bindable base for a view model that holds correction models for a vessel's paper
 * portfolio. It stores the vessel id and a snapshot of the portfolio. It exposes loading, failure
 * and paper-chart flags together with the current set of per-product correction models, and each
 * one raises PropertyChanged when it changes. Derived classes implement LoadCorrectionTree and are
 * the ones that set these values.
 */
using ZalroVan.UI.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ZalroVan.BL
{
    internal abstract class MultiplePaperProductCorrectionsModelBase : INotifyPropertyChanged
    {
        // Fields
        private bool _isLoadingCorrectionTree;
        /// <summary>
        /// Backing field for IsFailedToLoadCorrectionTree.
        /// </summary>
        private bool _isFailedToLoadCorrectionTree;
        private bool _isPaperChart;
        private ObservableCollection<SinglePaperProductCorrectionsModelBase> _correctionModels;

        /// <summary>
        /// Copied with ToList in the constructor, so later changes to the passed sequence are not
        /// seen here.
        /// </summary>
        protected readonly List<PaperPortfolioItemViewModel> Portfolio;
        protected readonly int VesselId;

        // Constructors
        protected MultiplePaperProductCorrectionsModelBase(int vesselId, IEnumerable<PaperPortfolioItemViewModel> portfolio)
        {
            this.VesselId = vesselId;
            // Passing a null portfolio throws from ToList.
            this.Portfolio = portfolio.ToList();
        }

        // public properties

        public bool IsPaperChart
        {
            get { return _isPaperChart; }
            set
            {
                if (_isPaperChart != value)
                {
                    _isPaperChart = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        /// <summary>
        /// Both this flag and the failure flag are plain state; nothing here keeps them mutually
        /// exclusive.
        /// </summary>
        public bool IsLoadingCorrectionTree
        {
            get { return _isLoadingCorrectionTree; }
            set
            {
                if (_isLoadingCorrectionTree != value)
                {
                    _isLoadingCorrectionTree = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsFailedToLoadCorrectionTree
        {
            get { return _isFailedToLoadCorrectionTree; }
            set
            {
                if (_isFailedToLoadCorrectionTree != value)
                {
                    _isFailedToLoadCorrectionTree = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// The notification fires only when a different collection instance is assigned; changes to
        /// the items are reported by the collection itself.
        /// </summary>
        public ObservableCollection<SinglePaperProductCorrectionsModelBase> CorrectionModels
        {
            get { return _correctionModels; }
            set
            {
                if (_correctionModels == value)
                {
                    return;
                }

                _correctionModels = value;
                RaisePropertyChanged();
            }
        }


        // public services
        public abstract void LoadCorrectionTree(CorrectionReportType correctionReportType);

        #region implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this without
        /// arguments.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion implementation of INotifyPropertyChanged
    }
}
