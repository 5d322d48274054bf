/*
 * Keeps two filter values exposed as dependency properties (a status mode and a bit mask of
 * correction types) in two-way sync with checkbox-style boolean properties that raise
 * PropertyChanged, and folds or unfolds the filter grid when its toggle button changes. Setting a
 * boolean writes the matching dependency property, whose change callback then rewrites every
 * related boolean from the new value. The equality checks in the setters stop this round trip
 * after one pass. The constructor runs both callbacks once, because WPF does not call them for
 * default values.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Controls
{
    public partial class PaperProductCorrectionFilterControl : System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Registered under the CLR property name so bindings can target it; its change callback
        /// sets exactly one of the three status booleans to true when the value is All, Applied or
        /// NotApplied.
        /// </summary>
        public static readonly DependencyProperty CorrectionByStatusFilterModeProperty = DependencyProperty.Register(
            "CorrectionByStatusFilterModeProp", typeof(CorrectionByStatusFilterMode), typeof(PaperProductCorrectionFilterControl),
            new PropertyMetadata(OnCorrectionByStatusFilterModeChanged));
        /// <summary>
        /// Bit mask of visible correction types: 1 is NtMs, 2 is ActiveTnP, 4 is CancelledTnP, 8 is
        /// Misc. As a uint with no default given, it starts at 0 with every type cleared.
        /// </summary>
        public static readonly DependencyProperty CorrectionByTypeFilterModeProperty = DependencyProperty.Register(
            "CorrectionByTypeFilterModeProp", typeof(uint), typeof(PaperProductCorrectionFilterControl),
            new PropertyMetadata(OnCorrectionByTypeFilterModeChanged));
        /// <summary>
        /// Plain stored flags with no change callback; nothing in this class reads them.
        /// </summary>
        public static readonly DependencyProperty IsFilterByTypeAvailableProperty =
            DependencyProperty.Register("IsFilterByTypeAvailable", typeof(bool), typeof(PaperProductCorrectionFilterControl));
        public static readonly DependencyProperty IsFilterByStatusAvailableProperty =
            DependencyProperty.Register("IsFilterByStatusAvailable", typeof(bool), typeof(PaperProductCorrectionFilterControl));

        /// <summary>
        /// Mirrors of CorrectionByStatusFilterModeProp; after a status callback, at most one of
        /// these three is true.
        /// </summary>
        private bool _isAllCorrectionsByStatus;
        private bool _isAppliedCorrectionsByStatus;
        private bool _isNotAppliedCorrectionsByStatus;
        /// <summary>
        /// Each of these four mirrors one bit of CorrectionByTypeFilterModeProp.
        /// </summary>
        private bool _isShowNtMs;
        private bool _isShowActiveTnP;
        private bool _isShowCancelledTnP;
        private bool _isShowMisc;
        #endregion

        #region DependencyProperties

        public CorrectionByStatusFilterMode CorrectionByStatusFilterModeProp
        {
            get { return (CorrectionByStatusFilterMode)GetValue(CorrectionByStatusFilterModeProperty); }
            set { SetValue(CorrectionByStatusFilterModeProperty, value); }
        }

        public uint CorrectionByTypeFilterModeProp
        {
            get { return (uint)GetValue(CorrectionByTypeFilterModeProperty); }
            set { SetValue(CorrectionByTypeFilterModeProperty, value); }
        }

        public bool IsFilterByTypeAvailable
        {
            get { return (bool)GetValue(IsFilterByTypeAvailableProperty); }
            set { SetValue(IsFilterByTypeAvailableProperty, value); }
        }

        public bool IsFilterByStatusAvailable
        {
            get { return (bool)GetValue(IsFilterByStatusAvailableProperty); }
            set { SetValue(IsFilterByStatusAvailableProperty, value); }
        }

        #endregion

        #region Public Properties

        public bool IsAllCorrectionsByStatus
        {
            get { return _isAllCorrectionsByStatus; }
            set
            {
                // The early return ends the loop through the status callback, which writes this
                // property again with the value it already holds.
                if (_isAllCorrectionsByStatus == value) return;
                _isAllCorrectionsByStatus = value;
                RaisePropertyChanged();
                // Only a true value changes the mode; clearing this flag on its own leaves the
                // mode as it was until another status flag is set.
                if (_isAllCorrectionsByStatus)
                    CorrectionByStatusFilterModeProp = CorrectionByStatusFilterMode.All;
            }
        }

        public bool IsAppliedCorrectionsByStatus
        {
            get { return _isAppliedCorrectionsByStatus; }
            set
            {
                if (_isAppliedCorrectionsByStatus == value) return;
                _isAppliedCorrectionsByStatus = value;
                RaisePropertyChanged();
                if (_isAppliedCorrectionsByStatus)
                    CorrectionByStatusFilterModeProp = CorrectionByStatusFilterMode.Applied;
            }
        }

        public bool IsNotAppliedCorrectionsByStatus
        {
            get { return _isNotAppliedCorrectionsByStatus; }
            set
            {
                if (_isNotAppliedCorrectionsByStatus == value) return;
                _isNotAppliedCorrectionsByStatus = value;
                RaisePropertyChanged();
                if (_isNotAppliedCorrectionsByStatus)
                    CorrectionByStatusFilterModeProp = CorrectionByStatusFilterMode.NotApplied;
            }
        }

        public bool IsShowNtMs
        {
            get { return _isShowNtMs; }
            set
            {
                if (_isShowNtMs == value) return;
                _isShowNtMs = value;
                RaisePropertyChanged();
                // Sets or clears only bit 1 and leaves the other bits alone; for example, a mask
                // of 11 (binary 1011) becomes 10 when this is cleared.
                if (_isShowNtMs)
                    CorrectionByTypeFilterModeProp |= 1u;
                else
                    CorrectionByTypeFilterModeProp &= 0xFFFFFFFE;
            }
        }

        public bool IsShowActiveTnP
        {
            get { return _isShowActiveTnP; }
            set
            {
                if (_isShowActiveTnP == value) return;
                _isShowActiveTnP = value;
                RaisePropertyChanged();
                // Bit 2; the mask 0xFFFFFFFD clears only that bit.
                if (_isShowActiveTnP)
                    CorrectionByTypeFilterModeProp |= 2u;
                else
                    CorrectionByTypeFilterModeProp &= 0xFFFFFFFD;
            }
        }

        public bool IsShowCancelledTnP
        {
            get { return _isShowCancelledTnP; }
            set
            {
                if (_isShowCancelledTnP == value) return;
                _isShowCancelledTnP = value;
                RaisePropertyChanged();
                // Bit 4; the mask 0xFFFFFFFB clears only that bit.
                if (_isShowCancelledTnP)
                    CorrectionByTypeFilterModeProp |= 4u;
                else
                    CorrectionByTypeFilterModeProp &= 0xFFFFFFFB;
            }
        }

        public bool IsShowMisc
        {
            get { return _isShowMisc; }
            set
            {
                if (_isShowMisc == value) return;
                _isShowMisc = value;
                RaisePropertyChanged();
                // Bit 8; the mask 0xFFFFFFF7 clears only that bit.
                if (_isShowMisc)
                    CorrectionByTypeFilterModeProp |= 8u;
                else
                    CorrectionByTypeFilterModeProp &= 0xFFFFFFF7;
            }
        }

        #endregion

        public PaperProductCorrectionFilterControl()
        {
            InitializeComponent();

            // The booleans start false while the dependency properties may hold their defaults, so
            // the callbacks are run by hand to bring the booleans into line with those values.
            OnCorrectionByStatusFilterModeChanged(this, new DependencyPropertyChangedEventArgs(CorrectionByStatusFilterModeProperty, null, CorrectionByStatusFilterModeProp));
            OnCorrectionByTypeFilterModeChanged(this, new DependencyPropertyChangedEventArgs(CorrectionByTypeFilterModeProperty, null, CorrectionByTypeFilterModeProp));
        }

        #region Event Raising

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local so it cannot become null between the check and the
            // call.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Event Handling

        /// <summary>
        /// Writes all three booleans from the new value; their setters skip any that already match,
        /// so this sets off no further callbacks.
        /// </summary>
        private static void OnCorrectionByStatusFilterModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var correctionListFilterControl = (PaperProductCorrectionFilterControl)d;
            correctionListFilterControl.IsAllCorrectionsByStatus = (CorrectionByStatusFilterMode)e.NewValue == CorrectionByStatusFilterMode.All;
            correctionListFilterControl.IsAppliedCorrectionsByStatus = CorrectionByStatusFilterMode.Applied == (CorrectionByStatusFilterMode)e.NewValue;
            correctionListFilterControl.IsNotAppliedCorrectionsByStatus = CorrectionByStatusFilterMode.NotApplied == (CorrectionByStatusFilterMode)e.NewValue;
        }

        private static void OnCorrectionByTypeFilterModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var correctionListFilterControl = (PaperProductCorrectionFilterControl)d;
            // Each boolean tests one bit; a mask of 5 turns on IsShowNtMs and IsShowCancelledTnP
            // and turns off the other two.
            correctionListFilterControl.IsShowNtMs = ((uint)e.NewValue & 1u) != 0;
            correctionListFilterControl.IsShowActiveTnP = ((uint)e.NewValue & 2u) != 0;
            correctionListFilterControl.IsShowCancelledTnP = ((uint)e.NewValue & 4u) != 0;
            correctionListFilterControl.IsShowMisc = ((uint)e.NewValue & 8u) != 0;
        }

        private void OnChecked(object sender, RoutedEventArgs e)
        {
            // When folding, the animation starts from the height currently shown.
            var height = FilterGrid.ActualHeight;
            if (FilterToggleButton.IsChecked.GetValueOrDefault())
            {
                // A folded grid is held at 0 by the last animation: unfold it to its content's height.
                FilterGrid.BeginAnimation(HeightProperty, null);
                // Measuring with unlimited height gives the height the content needs, not the zero
                // held by the earlier fold animation.
                FilterGrid.Measure(new Size(FilterGrid.ActualWidth, double.PositiveInfinity));
                height = FilterGrid.DesiredSize.Height;
            }

            var animation = FilterToggleButton.IsChecked.GetValueOrDefault()
                ? new DoubleAnimation(0, height, new Duration(System.TimeSpan.FromMilliseconds(400)))
                : new DoubleAnimation(height, 0, new Duration(System.TimeSpan.FromMilliseconds(400)));
            // Both directions take 400 ms; because the animation keeps its end value, the grid
            // stays at the measured height after unfolding and at 0 after folding.
            FilterGrid.BeginAnimation(HeightProperty, animation);
        }

        #endregion
    }
}
