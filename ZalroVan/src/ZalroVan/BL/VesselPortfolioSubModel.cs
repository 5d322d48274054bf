/*
 * Caches a vessel's ENC portfolio groups loaded through UserConfigurationManager and provides
 * report byte arrays for the vessel. GetPortfolio loads on first use and reuses the cache until
 * Reset clears it. UpdatePortfolio runs the load on a Task and blocks until it ends, and a caller
 * arriving during a load waits for it. Report getters return null on any exception. Initialize
 * must set the vessel model before any other call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.PortalService;
using ProductCatalog;

namespace ZalroVan.BL
{
    internal class VesselPortfolioSubModel: INotifyPropertyChanged
    {
        #region • Events


        public event PropertyChangedEventHandler PropertyChanged;


        #endregion

        #region • Public members

        public void Initialize(VesselModel vesselModel)
        {
            _vesselModel = vesselModel;
        }

        public bool IsUpdatingPortfolio
        {
            get { return (_isUpdatingPortfolio); }
            private set
            {
                if(_isUpdatingPortfolio == value)
                    return;

                _isUpdatingPortfolio = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Copies the cached groups. If the previous instance was mid-load, a forced load runs on
        /// this instance, waiting on this instance's own task.
        /// </summary>
        public void UpdateFromPrevious(VesselPortfolioSubModel previouSubModel)
        {
            if(previouSubModel == null)
                return;

            Portfolio = previouSubModel.Portfolio;
            if(previouSubModel.IsUpdatingPortfolio)
                UpdatePortfolio(true);
        }

        public byte[] GetEncUsageReportData(DateTime from, DateTime to)
        {
            try
            {
                // Reports use Vessel.Id while the load uses VesselDetail.Id, both defaulting to 0.
                // A null Vessel throws inside the try, so null is returned.
                return (UserConfigurationManager.Instance.GetEncUsageReportData((_vesselModel.Vessel.Id ?? 0), from, to));
            }
            catch(Exception)
            {
            }

            return (null);
        }

        public byte[] GetVesselPortfolioReport(List<GroupInfoViewModel> groups, bool isIncludeValid, bool isIncludeCancelled)
        {
            try
            {
                return (UserConfigurationManager.Instance.GetVesselPortfolioReportData((_vesselModel.Vessel.Id ?? 0), groups, isIncludeValid, isIncludeCancelled));
            }
            catch(Exception)
            {
            }

            return (null);
        }

        public byte[] GetLicensedEncCellsReportData()
        {
            try
            {
                return (UserConfigurationManager.Instance.GetLicensedEncCellsReportData((_vesselModel.Vessel.Id ?? 0)));
            }
            catch(Exception)
            {
            }

            return (null);
        }

        /// <summary>
        /// The cache is returned when present. Otherwise the load blocks the caller, and its
        /// result, which can itself be null, is returned.
        /// </summary>
        public List<PortfolioGroupInfo> GetPortfolio()
        {
            try
            {
                if(Portfolio != null)
                    return (Portfolio);

                UpdatePortfolio();
                return (Portfolio);
            }
            catch(Exception)
            {
            }

            return (null);
        }

        public void Reset()
        {
            Portfolio = null;
        }

        public void UpdatePortfolio(bool isForce = false)
        {
            try
            {
                // If a load is running, this waits for it. Without isForce the caller takes that
                // load's result; with isForce a new load starts after it.
                var task = _portfolioUpdateTask;
                if(task != null)
                {
                    task.Wait();
                    if(!isForce)
                        return;
                }

                IsUpdatingPortfolio = true;
                lock(_portfolioUpdatingLock)
                {
                    task = _portfolioUpdateTask = new Task(() =>
                    {
                        Portfolio = UserConfigurationManager.Instance.GetVesselPortfolio(_vesselModel.VesselDetail.Id ?? 0);
                        // Clearing the field when the load finishes lets the next call start a
                        // fresh load rather than wait.
                        _portfolioUpdateTask = null;
                    });

                    _portfolioUpdateTask.Start();
                }

                task.Wait();
                return;
            }
            catch(Exception)
            {
            }
            finally
            {
                // Runs on every exit, including the early return after waiting, so the flag always
                // ends false.
                IsUpdatingPortfolio = false;
            }
        }


        #endregion

        #region • Protected members


        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if(handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }


        #endregion

        #region • Private members

        /// <summary>
        /// Null means not loaded. Reset sets it to null, so the next GetPortfolio reloads.
        /// </summary>
        private List<PortfolioGroupInfo> Portfolio { get; set; }

        private readonly object _portfolioUpdatingLock = new object();

        private VesselModel _vesselModel;
        private bool _isUpdatingPortfolio;
        private Task _portfolioUpdateTask;

        #endregion
    }
}
