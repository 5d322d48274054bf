/*
 * Holds the nine piracy incident type filters, together with the incident data and the time bounds
 * of the filter and of the loaded data. Each filter setter snapshots the combined on/some/off
 * state through a disposable helper and assigns the field. It then raises IsPiracySwitchedOn if
 * that combined state moved, raises its own change and restarts a five-second timer. When the
 * timer finally ticks it stops itself and saves all nine flags at once through
 * UserConfigurationManager, so a burst of changes produces a single save. On construction the
 * flags are restored from the stored user configuration when the current user has the piracy
 * overlay enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using ZalroVan.BL;

namespace ZalroVan.Configurations
{
    class PiracyState : INotifyPropertyChanged
    {
        private bool _isShowKidnap;
        private bool _isShowHijack;
        private bool _isShowAttemptedRobbery;
        private bool _isShowSuspiciousApproach;
        private bool _isShowTheft;
        private bool _isShowAttemptedAttack;
        private bool _isShowAttemptedBoarding;
        private bool _isShowArmedRobbery;
        private bool _isShowArmedAssault;


        /// <summary>
        /// Only stored and announced here; nothing in this class filters it by the flags or the
        /// timestamps.
        /// </summary>
        private IEnumerable<PiracyIncident> _piracyIncidentsData;
        /// <summary>
        /// The filter and data bounds start at the extreme DateTime values until they are assigned.
        /// </summary>
        private DateTime _filterStartTimestamp = DateTime.MinValue;
        private DateTime _filterEndTimestamp = DateTime.MaxValue;
        private DateTime _dataStartTimestamp = DateTime.MinValue;
        private DateTime _dataEndTimestamp = DateTime.MaxValue;
        private DateTime _dataPublishTime = DateTime.MinValue;
        private int? _reportFileSize = null;
        /// <summary>
        /// A DispatcherTimer ticks on the dispatcher of the thread that created it, so the save
        /// runs on that thread. The five seconds is the quiet period required after the last flag
        /// change.
        /// </summary>
        private readonly DispatcherTimer _savePiracyStateTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 5) };

        public PiracyState()
        {
            // This runs before the Tick handler is attached. A tick cannot be dispatched until
            // this constructor returns to the dispatcher, so a timer started by the restoring
            // setters still reaches the handler. No one has subscribed yet, so the change
            // notifications raised here go nowhere.
            InitializeStates();
            _savePiracyStateTimer.Tick += (sender, args) =>
            {
                // Stopping first makes the timer one-shot: it saves once per quiet period instead
                // of every five seconds.
                _savePiracyStateTimer.Stop();
                // A fresh snapshot of all nine flags is saved, not only the one that changed.
                UserConfigurationManager.Instance.SavePiracyState(
                    new PiracyStateInfo
                    {
                        IsShowKidnap = IsShowKidnap,
                        IsShowHijack = IsShowHijack,
                        IsShowAttemptedRobbery = IsShowAttemptedRobbery,
                        IsShowSuspiciousApproach = IsShowSuspiciousApproach,
                        IsShowTheft = IsShowTheft,
                        IsShowAttemptedAttack = IsShowAttemptedAttack,
                        IsShowAttemptedBoarding = IsShowAttemptedBoarding,
                        IsShowArmedRobbery = IsShowArmedRobbery,
                        IsShowArmedAssault = IsShowArmedAssault
                    });
            };
        }


        public bool IsShowKidnap
        {
            get
            {
                return _isShowKidnap;
            }
            set
            {
                if (_isShowKidnap == value) return;
                // The notifier captures IsPiracySwitchedOn before the assignment and compares it
                // in Dispose afterwards, so only the field write belongs inside the using block.
                using (new PiracyStateAutoNotifier(this))
                {
                    _isShowKidnap = value;
                }
                // This is called after the block, so IsPiracySwitchedOn is raised before
                // IsShowKidnap. CallerMemberName supplies the property name.
                RestartTimerAndRaisePropertyChanged();
            }
        }

        public bool IsShowHijack
        {
            get
            {
                return _isShowHijack;
            }
            set
            {
                if (_isShowHijack == value) return;
                using (new PiracyStateAutoNotifier(this))
                {
                    _isShowHijack = value;
                }
                RestartTimerAndRaisePropertyChanged();
            }
        }

        public bool IsShowAttemptedRobbery
        {
            get
            {
                return _isShowAttemptedRobbery;
            }
            set
            {
                if (_isShowAttemptedRobbery == value) return;
                using (new PiracyStateAutoNotifier(this))
                {
                    _isShowAttemptedRobbery = value;
                }
                RestartTimerAndRaisePropertyChanged();
            }
        }

        public bool IsShowSuspiciousApproach
        {
            get
            {
                return _isShowSuspiciousApproach;
            }
            set
            {
                if (_isShowSuspiciousApproach == value) return;
                using (new PiracyStateAutoNotifier(this))
                {
                    _isShowSuspiciousApproach = value;
                }
                RestartTimerAndRaisePropertyChanged();
            }
        }

        public bool IsShowTheft
        {
            get
            {
                return _isShowTheft;
            }
            set
            {
                // As in the other eight filter setters, an unchanged value returns early, so no
                // notification is raised and no save is scheduled.
                if (_isShowTheft == value) return;

                using (new PiracyStateAutoNotifier(this))
                {
                    _isShowTheft = value;
                }

                RestartTimerAndRaisePropertyChanged();
            }
        }

        public bool IsShowAttemptedAttack
        {
            get
            {
                return _isShowAttemptedAttack;
            }
            set
            {
                if (_isShowAttemptedAttack == value) return;
                using (new PiracyStateAutoNotifier(this))
                {
                    _isShowAttemptedAttack = value;
                }
                RestartTimerAndRaisePropertyChanged();
            }
        }

        public bool IsShowAttemptedBoarding
        {
            get
            {
                return _isShowAttemptedBoarding;
            }
            set
            {
                if (_isShowAttemptedBoarding == value) return;
                using (new PiracyStateAutoNotifier(this))
                {
                    _isShowAttemptedBoarding = value;
                }
                RestartTimerAndRaisePropertyChanged();
            }
        }

        public bool IsShowArmedRobbery
        {
            get
            {
                return _isShowArmedRobbery;
            }
            set
            {
                if (_isShowArmedRobbery == value) return;
                using (new PiracyStateAutoNotifier(this))
                {
                    _isShowArmedRobbery = value;
                }
                RestartTimerAndRaisePropertyChanged();
            }
        }

        public bool IsShowArmedAssault
        {
            get
            {
                return _isShowArmedAssault;
            }
            set
            {
                if (_isShowArmedAssault == value) return;
                using (new PiracyStateAutoNotifier(this))
                {
                    _isShowArmedAssault = value;
                }
                RestartTimerAndRaisePropertyChanged();
            }
        }

        public bool? IsPiracySwitchedOn
        {
            get
            {
                // All nine true gives true, none true gives false, and any mix gives null. For
                // example, with only IsShowTheft set the result is null.
                return (IsShowKidnap && IsShowHijack && IsShowAttemptedRobbery && IsShowSuspiciousApproach && IsShowTheft && IsShowAttemptedAttack && IsShowAttemptedBoarding && IsShowArmedRobbery && IsShowArmedAssault)
                    ? true
                    : ((IsShowKidnap || IsShowHijack || IsShowAttemptedRobbery || IsShowSuspiciousApproach || IsShowTheft || IsShowAttemptedAttack || IsShowAttemptedBoarding || IsShowArmedRobbery || IsShowArmedAssault) ? null : (bool?)false);
            }
        }



        /// <summary>
        /// Each flag goes through its setter, so the timer restarts up to nine times but only one
        /// save follows. Going from all off to all on raises IsPiracySwitchedOn twice: false to
        /// null on the first flag and null to true on the last.
        /// </summary>
        public void SetAll(bool value)
        {
            IsShowKidnap = value;
            IsShowHijack = value;
            IsShowAttemptedRobbery = value;
            IsShowSuspiciousApproach = value;
            IsShowTheft = value;
            IsShowAttemptedAttack = value;
            IsShowAttemptedBoarding = value;
            IsShowArmedRobbery = value;
            IsShowArmedAssault = value;
        }



        public IEnumerable<PiracyIncident> PiracyIncidentsData
        {
            get { return _piracyIncidentsData; }
            // These setters notify even when the value is unchanged, unlike DataPublishTime and
            // ReportFileSize, and none of them schedules a save.
            set { _piracyIncidentsData = value; RaisePropertyChanged(); }
        }

        public DateTime FilterStartTimestamp
        {
            get { return _filterStartTimestamp; }
            set { _filterStartTimestamp = value; RaisePropertyChanged(); }
        }

        public DateTime FilterEndTimestamp
        {
            get { return _filterEndTimestamp; }
            set { _filterEndTimestamp = value; RaisePropertyChanged(); }
        }

        public DateTime DataStartTimestamp
        {
            get { return _dataStartTimestamp; }
            set { _dataStartTimestamp = value; RaisePropertyChanged(); }
        }

        public DateTime DataEndTimestamp
        {
            get { return _dataEndTimestamp; }
            set { _dataEndTimestamp = value; RaisePropertyChanged(); }
        }

        public DateTime DataPublishTime
        {
            get { return _dataPublishTime; }
            set
            {
                if (value != _dataPublishTime)
                {
                    _dataPublishTime = value;
                    RaisePropertyChanged();
                }
            }
        }

        public int? ReportFileSize
        {
            get { return _reportFileSize; }
            set
            {
                // This is a lifted comparison on int?: setting null when the value is already null
                // raises nothing, while going from null to 0 counts as a change.
                if (value != _reportFileSize)
                {
                    _reportFileSize = value;
                    RaisePropertyChanged();
                }
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(
            [CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        private void RestartSavingPiracyStateTimer()
        {
            // Stop then Start resets the interval, so the tick comes five seconds after the latest
            // change rather than the first.
            _savePiracyStateTimer.Stop();
            _savePiracyStateTimer.Start();
        }

        private void RestartTimerAndRaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            RestartSavingPiracyStateTimer();
            RaisePropertyChanged(propertyName);
        }

        private void InitializeStates()
        {
            // Leaves every flag false when there is no stored piracy state, no current user, or a
            // user without the piracy overlay.
            var userConfiguration = UserConfigurationStorage.Instance.GetUserConfiguration();
            if (userConfiguration?.PiracyStateInformation == null || CurrentConfiguration.Instance.CurrentUser == null || !CurrentConfiguration.Instance.CurrentUser.IsPiracyOverlayEnabled)
            {
                return;
            }

            // Assigning through the setters rather than the fields restarts the save timer. Any
            // flag restored as true therefore causes the restored values to be written back once,
            // five seconds later.
            IsShowKidnap = userConfiguration.PiracyStateInformation.IsShowKidnap;
            IsShowHijack = userConfiguration.PiracyStateInformation.IsShowHijack;
            IsShowAttemptedRobbery = userConfiguration.PiracyStateInformation.IsShowAttemptedRobbery;
            IsShowSuspiciousApproach = userConfiguration.PiracyStateInformation.IsShowSuspiciousApproach;
            IsShowTheft = userConfiguration.PiracyStateInformation.IsShowTheft;
            IsShowAttemptedAttack = userConfiguration.PiracyStateInformation.IsShowAttemptedAttack;
            IsShowAttemptedBoarding = userConfiguration.PiracyStateInformation.IsShowAttemptedBoarding;
            IsShowArmedRobbery = userConfiguration.PiracyStateInformation.IsShowArmedRobbery;
            IsShowArmedAssault = userConfiguration.PiracyStateInformation.IsShowArmedAssault;
        }

        /// <summary>
        /// A disposable scope that raises IsPiracySwitchedOn only when the write made inside its
        /// using block changed the combined state.
        /// </summary>
        private class PiracyStateAutoNotifier : IDisposable
        {
            private readonly PiracyState _piracyState;

            private readonly bool? _oldState;

            public PiracyStateAutoNotifier(PiracyState piracyState)
            {
                _piracyState = piracyState;
                // The snapshot is taken in the constructor, before the setter writes the field.
                _oldState = piracyState.IsPiracySwitchedOn;
            }

            public void Dispose()
            {
                // This is a nullable comparison, so null against false or true counts as a change.
                // For example, turning on the first flag moves the state from false to null.
                if (_piracyState.IsPiracySwitchedOn != _oldState)
                {
                    _piracyState.RaisePropertyChanged("IsPiracySwitchedOn");
                }
            }
        }
    }
}
