/*
 * Code-behind for the top panel. Its DataContext is the current configuration instance. It picks a
 * font and a character for the back arrow from the installed system fonts, and binds the
 * back-to-fleet button's visibility to the FleetController set by its owner. Menu handlers run the
 * logout command, open the password, visual settings and user management dialogs, and run user
 * impersonation when its dialog is confirmed.
 */
using ZalroVan.BL;
using ZalroVan.Configurations;
using ZalroVan.UI.Controllers;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Helpers;
using ZalroVan.UI.Models;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace ZalroVan.UI.Panels
{
    public partial class MainPanel
    {
        public MainPanel()
        {
            InitializeComponent();
            // the data model for the ExtraButton
            DataContext = CurrentConfiguration.Instance;

            // The character depends on the font: one value when this font is installed and another
            // for the fallback font, so each pair must change together.
            FontFamily ff = Fonts.SystemFontFamilies.FirstOrDefault(f => f.Source == "Wingdings 3");

            ArrowBack = null == ff ? "Å" : "Ë";

            if (null == ff)
                ff = new FontFamily("Wingdings");

            ArrowFontFamily = ff;
        }

        public FontFamily ArrowFontFamily { get; private set; }
        public string ArrowBack { get; private set; }
        public ICommand LogOutCommand { get; set; }

        private FleetController _fleetController;
        /// <summary>
        /// Set by the owner of this panel: the back arrow is shown while its vessel is selected and
        /// returns to the fleet.
        /// </summary>
        internal FleetController FleetController
        {
            get { return _fleetController; }
            set
            {
                _fleetController = value;
                // Each assignment replaces the binding with one on the new controller, so the
                // button is visible only while its IsVesselSelected is true.
                BackToFleetButton.SetBinding(VisibilityProperty, new Binding(nameof(FleetController.IsVesselSelected))
                {
                    Source = value,
                    Converter = new BooleanToVisibilityConverter()
                });
            }
        }

        private void OnBackToFleetClick(object sender, RoutedEventArgs e)
        {
            // Passing null clears the vessel selection.
            if (FleetController != null)
                FleetController.SelectVessel(null);
        }

        public ExtraFunctionsPanel ExtraPanelProp
        {
            get
            {
                return ExtraPanel;
            }
        }

        #region . СРЫТОЕ ЛОГИН МЕНЮ .

        private void OnLogOutClick(object sender, RoutedEventArgs e)
        {
            if (LogOutCommand != null)
                LogOutCommand.Execute(null);
        }

        private void ChangePassword_OnClick(object sender, RoutedEventArgs e)
        {
            ChangePassword changePassword = new ChangePassword();
            changePassword.ShowDialog();
        }

        private void OnVisualSettingsClick(object sender, RoutedEventArgs e)
        {
            new VisualSettingsDialog().ShowDialog();
        }

        private void OnImpersonateUserClick(object o, RoutedEventArgs e)
        {
            // Impersonation needs the navigation service of the hosting Page; without a page or a
            // service it does nothing.
            var page = this.FindParent<Page>();
            if (page == null)
                return;

            var navigationService = page.NavigationService;
            if (navigationService == null)
                return;

            var model = new UserImpersonatingModel(LogOutCommand, navigationService, Dispatcher);
            var dlg = new UserListForUserImpersonatingDialog() {DataContext = model};
            // The model is initialized after it becomes the dialog's DataContext.
            model.Initialize();

            // Subscribed before ShowDialog, which blocks until the dialog closes; Impersonate runs
            // only when DialogResult is true, not on cancel or a null result.
            dlg.Closed += (sender, args) =>
            {
                if (dlg.DialogResult == null || !dlg.DialogResult.Value)
                    return;

                model.Impersonate();
            };

            dlg.ShowDialog();
        }

        private void OnUserManagmentClick(object o, RoutedEventArgs e)
        {
            // Same order as impersonation: the model is set as DataContext, initialized, and then
            // the dialog is shown modally.
            var viewModel = new UserManagementModel();
            var dlg = new UserManagmentDialog();

            dlg.DataContext = viewModel;
            viewModel.Initialize();

            dlg.ShowDialog();
        }
        #endregion
    }
}
