/*
 * Refreshes the vessel's speed ranges on activation. On deactivation it checks whether an open
 * speed range edit differs from the settings stored in the vessel details. A save in progress
 * refuses deactivation with a wait message and no reactivation action. Unchanged settings are
 * cancelled quietly and deactivation goes ahead. Changed settings make it return false with an
 * action that asks whether to save, discard or keep editing.
 */
using System;
using System.Linq;
using ZalroVan.Auxiliary;
using ZalroVan.BL;
using ZalroVan.BL.VesselsData;
using ZalroVan.UI.Controls;

namespace ZalroVan.UI.Models
{
    internal class SpeedRangeActivatorDeactivator : ModuleActivatorDeactivator
    {
        private readonly VesselViewModel _viewModel;
        private readonly VesselReportsSubViewModel _viewSubModel;

        public SpeedRangeActivatorDeactivator(VesselReportsSubViewModel viewSubModel, VesselViewModel vesselViewModel)
        {
            _viewModel = vesselViewModel;
            _viewSubModel = viewSubModel;
        }

        protected override void ActivateInternal()
        {
            _viewModel.VesselModel.VesselSpeedRangeSubModel.UpdateRange();
        }      

        protected override bool DeactivateInternal(Action postDeactivationAction, out Action reactivationAction)
        {
            reactivationAction = null;
            if (null == _viewModel || null == _viewSubModel)
                return true;
            if (!_viewSubModel.IsEditingSpeedRange)
                return true;
            if (_viewSubModel.IsSavingSpeedRanges)
            {
                MessageBoxEx.ShowDialog("Speed ranges settings are being saved. Please wait.",
                    "Please wait", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Info);
                return false;
            }

            bool isChangedRanegeSettings = false;
            // Stored ranges come from the vessel details and local ones from the sub-model being
            // edited. When no ranges are stored, only the active flag below can mark a change.
            ISpeedRangeItem[] currRanges = _viewModel.VesselModel.VesselDetail.SpeedRangeInfo?.RangeItems;
            RangeInfo[] localRanges = _viewModel.VesselModel.VesselSpeedRangeSubModel.Range.ToArray();

            if (currRanges != null)
            {
                // Ranges are compared by position: a different count, or any pair that differs in
                // start or color, counts as a change. For example, three stored ranges against
                // four local ones count as changed without any item being checked.
                if (currRanges.Length != localRanges.Length)
                {
                    isChangedRanegeSettings = true;
                }
                else
                {
                    for (int i = 0; i < currRanges.Length; i++)
                    {
                        if (!currRanges[i].RangeStart.Equals(localRanges[i].RangeStart)) 
                            isChangedRanegeSettings = true;
                        // The stored color is an integer, so it is converted with
                        // ColorTools.IntToColor before being compared with the local color.
                        if (ColorTools.IntToColor(currRanges[i].RangeColor) != localRanges[i].RangeColor)
                            isChangedRanegeSettings = true;
                    }
                }
            }

            if (_viewModel.VesselModel.VesselDetail?.SpeedRangeInfo != null && _viewModel.VesselModel.VesselDetail.SpeedRangeInfo.IsActive != _viewModel.VesselModel.VesselSpeedRangeSubModel.IsSpeedRangesActive)
            {
                isChangedRanegeSettings = true;
            }

            if (isChangedRanegeSettings == false)
            {
                // Nothing differs, so the edit is discarded without asking and deactivation is
                // allowed.
                _viewSubModel.CancelSpeedRangeCommand.Execute(null);
                    return true;
            }

            reactivationAction = () =>
            {
                MessageBoxEx.ShowDialog("Settings has been changed, but changes have not been saved.\nDo you want to save changes?",
                    "Please confirm", MessageBoxEx.MessageBoxExButton.YesNoCancel, MessageBoxEx.IconType.Confirm,
                        (button) =>
                        {
                            if (MessageBoxEx.Buttons.Cancel == button)
                                return;
                            // No discards the edit and then runs postDeactivationAction itself.
                            // Yes hands postDeactivationAction to the save command instead. Cancel
                            // returns without running it.
                            if (MessageBoxEx.Buttons.No == button)
                            {
                                _viewSubModel.CancelSpeedRangeCommand.Execute(null);
                                if (null != postDeactivationAction)
                                    postDeactivationAction();
                                return;
                            }
                            _viewSubModel.SaveSpeedRangeCommand.Execute(postDeactivationAction);
                        });
            };
            return false;
        }
    }
}
