using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Helpers;

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// The vessel's ENC products tab (portfolio). The vessel panel activates it with its tab and
    /// refreshes it through LazyUpdate. The portfolio report covers the groups and product states
    /// chosen in ReportSelection.
    /// </summary>
    internal class VesselProductsSubViewModel : ModuleActivatorDeactivator, ISubViewModel
    {
        private readonly VesselViewModel _vesselViewModel;
        private List<PortfolioGroupInfoView> _portfolio;
        private ProductGroupsSelectionViewModel _reportSelection;

        public VesselProductsSubViewModel(VesselViewModel vesselViewModel)
        {
            _vesselViewModel = vesselViewModel;
            ContentFilter = new ValidProductsFilter();
            SelectReportContentCommand = new DelegateCommand(SelectReportContent);
        }

        /// <summary>
        /// Which products the portfolio list shows: valid, cancelled or both.
        /// </summary>
        public IPortfolioContentFilter ContentFilter { get; set; }

        public List<PortfolioGroupInfoView> Portfolio
        {
            get { return _portfolio; }
            private set
            {
                _portfolio = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The choice of groups and states for the portfolio report, while it is being made.
        /// </summary>
        public ProductGroupsSelectionViewModel ReportSelection
        {
            get { return _reportSelection; }
            private set
            {
                _reportSelection = value;
                RaisePropertyChanged();
            }
        }

        public ICommand SelectReportContentCommand { get; private set; }

        public void LazyUpdate()
        {
            if (IsActivated)
                UpdatePortfolio();
        }

        protected override void ActivateInternal()
        {
            UpdatePortfolio();
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            ReportSelection = null;
            return true;
        }

        private void UpdatePortfolio()
        {
            Task.Run(() =>
            {
                var views = _vesselViewModel.VesselModel.VesselPortfolioSubModel.GetPortfolio()?
                    .Select(g => new PortfolioGroupInfoView(g, null, null)).ToList();
                if (views != null)
                    ContentFilter?.Filter(views);
                Portfolio = views;
            });
        }

        private void SelectReportContent(object parameter)
        {
            var groups = Portfolio?.Select(g => new GroupInfoViewModel(g.RawInfo.GroupCode)
            {
                Types = g.RawInfo.Types?.Select(t => new TypeInfoViewModel(t.TypeCode)).ToList(),
            }).ToArray();
            ReportSelection = new ProductGroupsSelectionViewModel(new DelegateCommand(ShowReport), groups);
        }

        private void ShowReport(object parameter)
        {
            var selection = ReportSelection;
            ReportSelection = null;
            if (!(parameter is bool) || !(bool)parameter || selection == null)
                return;

            PdfReportHelper.ShowReport(() => _vesselViewModel.VesselModel.VesselPortfolioSubModel.GetVesselPortfolioReport(selection.SelectedGroups,
                selection.SelectedStatuses.Contains(ProductStatusEnum.Valid), selection.SelectedStatuses.Contains(ProductStatusEnum.Cancelled)),
                "PortfolioReport", "[VesselProductsSubViewModel.ShowReport]");
        }
    }
}
