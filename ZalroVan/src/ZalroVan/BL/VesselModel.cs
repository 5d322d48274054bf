using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL
{
    /// <summary>
    /// Represents a model for a single <see cref="VesselBaseDataViewModel"/>.
    /// Gives MVVM-compliant access to many parts of it's datasource.
    /// Also holds <see cref="VesselDetailsViewModel"/> and provides <see cref="SubModel"/>s for it's datasource. 
    /// </summary>
    internal class VesselModel : INotifyPropertyChanged
    {
        private VesselDetailsViewModel _vesselDetail;
        /// <summary>
        /// Stays false until the first non-null VesselDetail; until then every sub-model property
        /// is null.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="VesselModel"/> class.
        /// </summary>
        /// <param name="vessel">Specific instance of <see cref="VesselBaseDataViewModel"/>.</param>
        /// <param name="vesselDetail">Specific instance of <see cref="VesselDetailsViewModel"/>.</param>
        public VesselModel(VesselBaseDataViewModel vessel, VesselDetailsViewModel vesselDetail = null)
        {
            // Vessel is assigned before VesselDetail because the VesselDetail setter writes
            // Vessel.IsFavorite, and the sub-models read Vessel.Id while they initialize.
            Vessel = vessel;
            VesselDetail = vesselDetail;
        }

        /// <summary>
        /// Called when the vessel is changed. Triggers <see cref="INotifyPropertyChanged"/>.
        /// </summary>
        public VesselDetailsViewModel VesselDetail
        {
            get { return _vesselDetail; }
            set
            {
                // This is a reference comparison, so assigning the same instance neither rebuilds
                // the sub-models nor notifies. Assigning null keeps the existing sub-models.
                if (_vesselDetail == value) return;

                _vesselDetail = value;
                if (_vesselDetail != null)
                {
                    // The detail's favourite state overrides the one on the base data.
                    Vessel.IsFavorite = _vesselDetail.IsFavorite;

                    // The new detail is already stored at this point, so each sub-model's
                    // Initialize sees it; the reports sub-model reads its Track. Every different
                    // non-null detail rebuilds all sub-models and drops the data they had loaded.
                    // UpdateFromPrevious is how state is carried over.
                    InitializeSubModels();
                }

                // Raised after the sub-models are replaced, so handlers that read them get the new
                // ones. The sub-model properties raise no event of their own.
                RaisePropertyChanged(@"VesselDetail");
            }
        }

        /// <summary>
        /// Gets the <see cref="VesselBaseDataViewModel"/> that backs the Model.
        /// Provides direct access to the data that backs the Model.
        /// </summary>
        public VesselBaseDataViewModel Vessel { get; }

        /// <summary>
        /// Gets the <see cref="VesselReportsSubModel"/> that contains the data used in the reports Tab.
        /// Provides MVVM-compliant access to a portion of the  data that backs the Model.
        /// </summary>
        public VesselReportsSubModel VesselReportsSubModel { get; private set; }

        /// <summary>
        /// Gets the <see cref="VesselOpAreaSubModel"/> that contains the data used to update the map when changing the tab.
        /// Provides MVVM-compliant access to a portion of the  data that backs the Model.
        /// </summary>
        public VesselOpAreaSubModel VesselOpAreaSubModel { get; private set; }

        /// <summary>
        /// Gets the <see cref="VesselOrderingSubModel"/> that contains the data used in the ordering Tab.
        /// Provides MVVM-compliant access to a portion of the  data that backs the Model.
        /// </summary>
        public VesselOrderingSubModel VesselOrderingSubModel { get; private set; }

        /// <summary>
        /// Gets the <see cref="VesselRoutesSubModel"/> that contains the data used in the messages Tab.
        /// Provides MVVM-compliant access to a portion of the  data that backs the Model.
        /// </summary>
        public VesselRoutesSubModel VesselRoutesSubModel { get; private set; }

        /// <summary>
        /// Gets the <see cref="VesselSpeedRangeSubModel"/> that contains the data used in the speed arcs control.
        /// Provides MVVM-compliant access to a portion of the  data that backs the Model.
        /// </summary>
        public VesselSpeedRangeSubModel VesselSpeedRangeSubModel { get; private set; }

        /// <summary>
        /// Gets the <see cref="VesselPaperProductsSubModel"/> that contains the data used in the products Tab.
        /// Provides MVVM-compliant access to a portion of the  data that backs the Model.
        /// </summary>
        public VesselPaperProductsSubModel VesselPaperProductsSubModel { get; private set; }

        /// <summary>
        /// Gets the <see cref="VesselPortfolioSubModel"/> that contains the data of the vessel's portfolio.
        /// Provides MVVM-compliant access to a portion of the  data that backs the Model.
        /// </summary>
        public VesselPortfolioSubModel VesselPortfolioSubModel { get; private set; }

        /// <summary>
        /// Updates some of the <see cref="VesselModel"/> and <see cref="SubModel"/>'s properties with values coming from the specified <see cref="VesselModel"/> instance.
        /// </summary>
        /// <param name="vesselModel">Specific instance of <see cref="VesselModel"/>.</param>
        public void UpdateFromPrevious(VesselModel vesselModel)
        {
            // Does nothing until this instance has sub-models. A previous model that never got a
            // detail hands over null sub-models, and the reports sub-model ignores null.
            if (vesselModel == null || !_isInitialized) return;

            VesselReportsSubModel.UpdateFromPrevious(vesselModel.VesselReportsSubModel);
            VesselOpAreaSubModel.UpdateFromPrevious(vesselModel.VesselOpAreaSubModel);
            VesselOrderingSubModel.UpdateFromPrevious(vesselModel.VesselOrderingSubModel);
            VesselRoutesSubModel.UpdateFromPrevious(vesselModel.VesselRoutesSubModel);
            VesselSpeedRangeSubModel.UpdateFromPrevious(vesselModel.VesselSpeedRangeSubModel);
            VesselPaperProductsSubModel.UpdateFromPrevious(vesselModel.VesselPaperProductsSubModel);
            VesselPortfolioSubModel.UpdateFromPrevious(vesselModel.VesselPortfolioSubModel);
        }

        /// <summary>
        /// Calls the <see cref="Update"/> function on the <see cref="SubModel"/>s.
        /// </summary>
        public void UpdateSubModels()
        {
            if (!_isInitialized) return;

            VesselReportsSubModel.Update();
            VesselOpAreaSubModel.Update();
            VesselOrderingSubModel.Update();
            VesselRoutesSubModel.Update();
            VesselSpeedRangeSubModel.Update();
            VesselPaperProductsSubModel.Update();
        }

        /// <summary>
        /// Tries to set the favorite state of the vessel on the backend.
        /// Resets the value of <see cref="VesselBaseDataViewModel.IsFavorite"/> when setting fails.
        /// </summary>
        public void SetIsFavoriteState(bool isFavorite)
        {
            try
            {
                // A vessel without an Id is sent as 0.
                var succeeded = UserConfigurationManager.Instance.SetVesselFavoriteState(Vessel.Id.GetValueOrDefault(), isFavorite);
                // If the backend refuses, the opposite of the requested value is stored. An
                // exception is swallowed and leaves both flags unchanged.
                Vessel.IsFavorite = succeeded ? isFavorite : !isFavorite;
                if (VesselDetail != null) VesselDetail.IsFavorite = Vessel.IsFavorite;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called when <see cref="VesselDetail"/> has a non-null instance of <see cref="VesselDetailsViewModel"/> so new sub-models that have a dependency on this instance can be created.
        /// </summary>
        private void InitializeSubModels()
        {
            _isInitialized = true;
            //reports
            var reportsSubModel = new VesselReportsSubModel();
            // Each sub-model is initialized before it is published through its property.
            reportsSubModel.Initialize(this);
            VesselReportsSubModel = reportsSubModel;
            //op area
            var opAreaSubModel = new VesselOpAreaSubModel();
            opAreaSubModel.Initialize(this);
            VesselOpAreaSubModel = opAreaSubModel;
            //ordering
            var orderingSubModel = new VesselOrderingSubModel();
            orderingSubModel.Initialize(this);
            VesselOrderingSubModel = orderingSubModel;
            //routes
            var routesSubModel = new VesselRoutesSubModel();
            routesSubModel.Initialize(this);
            VesselRoutesSubModel = routesSubModel;
            //speed range
            var speedRangeSubModel = new VesselSpeedRangeSubModel();
            speedRangeSubModel.Initialize(this);
            VesselSpeedRangeSubModel = speedRangeSubModel;
            //paperproducts
            var paperProductsSubModel = new VesselPaperProductsSubModel();
            paperProductsSubModel.Initialize(this);
            VesselPaperProductsSubModel = paperProductsSubModel;
            //portfolio
            var portfolioSubModel = new VesselPortfolioSubModel();
            portfolioSubModel.Initialize(this);
            VesselPortfolioSubModel = portfolioSubModel;
        }

        /// <summary>
        /// Raises the <see cref="INotifyPropertyChanged"/> event.
        /// </summary>
        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
