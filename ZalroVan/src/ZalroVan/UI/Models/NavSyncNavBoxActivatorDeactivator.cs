/*
 * Loads the vessel's NavBox and NavSync information for the view model's time window on
 * activation, and on deactivation guards an unsaved edit of the NavBox update maximum size. When
 * no edit is open, or the edited value still matches the stored one, deactivation goes ahead at
 * once. Otherwise it returns false and hands back an action that asks the user to save, discard or
 * keep editing.
 */
using System;
using ZalroVan.UI.Controls;

namespace ZalroVan.UI.Models
{
    internal class NavSyncNavBoxActivatorDeactivator : ModuleActivatorDeactivator
    {
        private readonly VesselViewModel _viewModel;
        private readonly VesselReportsSubViewModel _viewSubModel;

        public NavSyncNavBoxActivatorDeactivator(VesselReportsSubViewModel viewSubModel, VesselViewModel vesselViewModel)
        {
            _viewModel = vesselViewModel;
            _viewSubModel = viewSubModel;
        }

        protected override void ActivateInternal()
        {
            if (null == _viewModel
                || null == _viewModel.VesselModel
                || null == _viewModel.VesselModel.VesselReportsSubModel)
                return;
            _viewModel.VesselModel.VesselReportsSubModel.UpdateNavBoxNavSyncInfo(_viewModel.VesselDataTimeMin, _viewModel.VesselDataTimeMax);
        }

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            if (null == _viewModel || null == _viewSubModel)
                return true;
            if (!_viewSubModel.IsEditingNavBoxUpdateMaxSize)
                return true;
            // The edit counts as unchanged when NavBoxUpdateMaxSize equals DataUpdateMaxSize
            // divided by 1048576. For a DataUpdateMaxSize of 5242880 the quotient is 5, so a value
            // of 5 just closes the edit without a prompt. Any null link in the chain counts as a
            // change.
            if (_viewModel.VesselModel != null
                && _viewModel.VesselModel.VesselReportsSubModel != null
                && _viewModel.VesselModel.VesselReportsSubModel.NavSyncNavBoxInfo != null
                && _viewModel.VesselModel.VesselReportsSubModel.NavSyncNavBoxInfo.NavSyncInfo != null
                && _viewModel.VesselModel.VesselReportsSubModel.NavSyncNavBoxInfo.NavSyncInfo.NavBoxUpdateMaxSize == (_viewModel.VesselModel.VesselReportsSubModel.NavSyncNavBoxInfo.NavSyncInfo.DataUpdateMaxSize / 1048576))
            {
                _viewSubModel.CancelEditingNavBoxUpdateMaxSizeCommand.Execute(null);
                return true;
            }

            reactivationAction = () =>
            {
                // While a save is still running, the user is only told to wait and
                // postDeactivationAction is not run.
                if (_viewModel.VesselModel.VesselReportsSubModel.IsSettingNavBoxMaxUpdateSize)
                {
                    MessageBoxEx.ShowDialog("NavBox update max size is being set. Please wait.", string.Empty, MessageBoxEx.MessageBoxExButton.Ok);
                    return;
                }
                // The edit may have ended between the refusal and this action running; in that
                // case there is nothing to ask.
                if (!_viewSubModel.IsEditingNavBoxUpdateMaxSize)
                    return;
                MessageBoxEx.ShowDialog("Max update size has been changed, but changes have not been saved.\nDo you want to save changes?",
                    "Please confirm", MessageBoxEx.MessageBoxExButton.YesNoCancel, MessageBoxEx.IconType.Confirm,
                        (button) =>
                        {
                            if (MessageBoxEx.Buttons.Cancel == button)
                                return;
                            if (MessageBoxEx.Buttons.No == button)
                            {
                                _viewSubModel.CancelEditingNavBoxUpdateMaxSizeCommand.Execute(null);
                                if (null != postDeactivationAction)
                                    postDeactivationAction();
                                return;
                            }
                            // Yes commits the edit and passes postDeactivationAction to the
                            // command as its parameter. Cancel returns earlier without running it
                            // and leaves the edit open.
                            _viewSubModel.CommitEditingNavBoxUpdateMaxSizeCommand.Execute(postDeactivationAction);
                        });
            };
            return false;
        }
    }
}
