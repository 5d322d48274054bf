/*
 * Holds one vessel's speed-range bands as a bindable collection, each RangeInfo pairing a start
 * value with a colour. Initialize stores the vessel model and an empty collection, and must come
 * before CloneRange, UpdateRange and SaveSpeedRangesInfo, which read its VesselDetail. Bands come
 * either from given items (CloneRange) or from VesselDetail.SpeedRangeInfo on a background task
 * (UpdateRange), which falls back to a fixed six-band set when nothing is stored.
 * SaveSpeedRangesInfo turns the bands back into integer colours, sends them with the active flag
 * to UserConfigurationManager, and stores them on VesselDetail on success.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media;
using ZalroVan.Auxiliary;
using ZalroVan.BL.VesselsData;
using ZalroVan.Configurations;

namespace ZalroVan.BL
{
    class VesselSpeedRangeSubModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Set by Initialize, which must run before the load and save methods that dereference it.
        /// </summary>
        private VesselModel _vesselModel;

        private bool _isSpeedRangesActive;

        /// <summary>
        /// Rebuilt from Range each time CloneRange or UpdateRange replaces the bands.
        /// </summary>
        private SpeedRangeInfosModel _speedRangeInfos;

        private ObservableCollection<RangeInfo> _range;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #region INIT AND UPDATE ROUTINES
        public void Initialize(VesselModel vesselModel)
        {
            if (vesselModel == null)
                return;

            _vesselModel = vesselModel;
            Range = new ObservableCollection<RangeInfo>();
        }

        /// <summary>
        /// Shares the previous instance's collection and infos object instead of copying them.
        /// </summary>
        public void UpdateFromPrevious(VesselSpeedRangeSubModel subModel)
        {
            if (subModel == null)
                return;

            IsSpeedRangesActive = subModel.IsSpeedRangesActive;
            Range = subModel.Range;
            SpeedRangeInfos = subModel.SpeedRangeInfos;
        }

        /// <summary>
        /// Nothing to refresh here; bands change only through CloneRange, UpdateRange or edits to
        /// Range.
        /// </summary>
        public void Update()
        {
            //Nothing
        }
        #endregion

        #region BINDABLE_PROPERTIES
        /// <summary>
        /// The setter is public, so a caller can swap the whole collection; SpeedRangeInfos is not
        /// rebuilt when that happens.
        /// </summary>
        public ObservableCollection<RangeInfo> Range
        {
            get { return _range; }
            set
            {
                _range = value;
                RaisePropertyChanged();
            }
        }

        public bool IsSpeedRangesActive
        {
            get { return _isSpeedRangesActive; }
            set
            {
                if (_isSpeedRangesActive == value)
                    return;
                _isSpeedRangesActive = value;
                RaisePropertyChanged();
            }
        }

        public SpeedRangeInfosModel SpeedRangeInfos
        {
            get { return _speedRangeInfos; }
            private set
            {
                _speedRangeInfos = value;
                RaisePropertyChanged();
            }
        }
        #endregion
        /// <summary>
        /// Builds a new collection from the given items, converting each int colour through
        /// ColorTools.IntToColor. Null items or a missing VesselDetail leave everything unchanged.
        /// </summary>
        public void CloneRange(ISpeedRangeItem[] speedRangeItems)
        {
            if (_vesselModel.VesselDetail == null)
                return;

            if (speedRangeItems == null)
                return;

            ObservableCollection<RangeInfo> items = new ObservableCollection<RangeInfo>();

            foreach (var speedRangeItem in speedRangeItems)
            {
                items.Add(new RangeInfo()
                {
                    RangeStart = speedRangeItem.RangeStart,
                    RangeColor = ColorTools.IntToColor(speedRangeItem.RangeColor)
                });
            }

            // Range is assigned before SpeedRangeInfosModel is built, because the model is built
            // from it.
            Range = items;
            SpeedRangeInfos = new SpeedRangeInfosModel(Range);

            // The active flag is false when VesselDetail has no SpeedRangeInfo.
            IsSpeedRangesActive = _vesselModel.VesselDetail?.SpeedRangeInfo != null ? _vesselModel.VesselDetail.SpeedRangeInfo.IsActive : false;
        }
        #region LOAD DATA
        /// <summary>
        /// Fills the bands on a background task from the stored RangeItems, in stored order; a
        /// missing VesselDetail returns before any task starts.
        /// </summary>
        public void UpdateRange()
        {
            if (_vesselModel.VesselDetail == null)
                return;
            Task task = new Task(() =>
            {
                try
                {

                    Range = new ObservableCollection<RangeInfo>();
                    Range.Clear();

                    var speedRangeItems = _vesselModel.VesselDetail.SpeedRangeInfo?.RangeItems;
                    // A null list and an empty array both fall through to the default bands.
                    if (speedRangeItems != null && speedRangeItems.Length != 0)
                    {
                        foreach (var speedRangeItem in speedRangeItems)
                        {
                            Range.Add(new RangeInfo() { RangeStart = speedRangeItem.RangeStart, RangeColor = ColorTools.IntToColor(speedRangeItem.RangeColor) });
                        }
                    }
                    else
                    {
                        //default
                        Range = new ObservableCollection<RangeInfo>()
                        {
                            new RangeInfo(){RangeStart = 0, RangeColor = Color.FromArgb(255, 147, 137, 83)},
                            new RangeInfo(){RangeStart = 1, RangeColor = Color.FromArgb(255, 149, 55, 52)},
                            new RangeInfo(){RangeStart = 6, RangeColor = Color.FromArgb(255, 217, 150, 148)},
                            new RangeInfo(){RangeStart = 10, RangeColor = Color.FromArgb(255, 118, 146, 60)},
                            new RangeInfo(){RangeStart = 14, RangeColor = Color.FromArgb(255, 217, 150, 148)},
                            new RangeInfo(){RangeStart = 18, RangeColor = Color.FromArgb(255, 227, 108, 9)},
                        };
                    }

                    // Read after the bands are filled; with no stored info the flag is false, so
                    // default bands start out inactive.
                    IsSpeedRangesActive = _vesselModel.VesselDetail?.SpeedRangeInfo != null ? _vesselModel.VesselDetail.SpeedRangeInfo.IsActive : false;
                    // Built last, from whichever Range ended up assigned, loaded or default.
                    SpeedRangeInfos = new SpeedRangeInfosModel(Range);
                }
                catch (Exception ex)
                {
                }
            });
            task.Start();

        }
        #endregion
        #region COMMANDS
        /// <summary>
        /// Converts each band back through ColorTools.ColorToInt and saves them with
        /// IsSpeedRangesActive; any exception gives false.
        /// </summary>
        public bool SaveSpeedRangesInfo()
        {
            try
            {
                ISpeedRangeItem[] items = Range.Select<RangeInfo, ISpeedRangeItem>(rangeInfo => new SpeedRangeItemInternal()
                {
                    RangeStart = rangeInfo.RangeStart,
                    RangeColor = ColorTools.ColorToInt(rangeInfo.RangeColor)
                }).ToArray();


                ISpeedRangeInfo speedRangeInfo = new SpeedRangeInfoInternal()
                {
                    RangeItems = items,
                    IsActive = IsSpeedRangesActive
                };

                // The id comes from VesselDetail.Id, with 0 when it is null.
                var res = UserConfigurationManager.Instance.SaveSpeedRange(_vesselModel.VesselDetail.Id.GetValueOrDefault(), speedRangeInfo);

                // VesselDetail is updated only after a successful save, so it matches what the
                // manager stored.
                if (res)
                {
                    _vesselModel.VesselDetail.SpeedRangeInfo = speedRangeInfo;
                }

                return res;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion
        #region HELPERS
        protected virtual void RaisePropertyChanged([CallerMemberName] String propertyName = null)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
