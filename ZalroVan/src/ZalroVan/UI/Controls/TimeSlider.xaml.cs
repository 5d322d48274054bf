/*
 * Implements a WPF timeline control. On it the user picks either a date range or a single time,
 * bounded by TimeMin and TimeMax, over a scrollable window of day or month labels running from
 * StartVisible to EndVisible. Dragging the Start and End ellipses writes to private fields through
 * the ...Internal properties, whose change methods clamp the value, refresh the date text and
 * redraw the selection. The public TimeRangeStart, TimeRangeEnd and SelectedTime dependency
 * properties receive the value either at once or on mouse release, depending on
 * IsSynchronizeValuesImmediately. Values set from outside go the other way, through static
 * callbacks that clamp, copy into the same fields and redraw. Changed is raised after a drag ends,
 * after the jump buttons and from SetTimeRange, not on every drag step.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ZalroVan.Configurations;
using ZalroVan.UI.Converters;
using DateTimeConverter = ZalroVan.UI.Converters.DateTimeConverter;
using ZalroVan.UI.Helpers;
using Binding = System.Windows.Data.Binding;
using Exception = System.Exception;
using TextBlock = System.Windows.Controls.TextBlock;
using UserControl = System.Windows.Controls.UserControl;

namespace ZalroVan.UI.Controls
{
    public partial class TimeSlider : UserControl
    {
        /// <summary>
        /// Signature of the Changed event; every raise in this class passes the slider as sender
        /// and EventArgs.Empty.
        /// </summary>
        public delegate void ChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Text shown in TitleTextBlock through the binding made in the constructor; registered
        /// without metadata, so it defaults to null and has no change callback.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof (string), typeof(TimeSlider), null);

        public string Title
        {
            get { return (string) GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        // Minimum lower limit for dates
        public static readonly DependencyProperty TimeMinProperty =
            DependencyProperty.Register("TimeMin", typeof (DateTime), typeof(TimeSlider),
                                        new PropertyMetadata(DateTime.MinValue, OnTimeMinChanged));

        /// <summary>
        /// Runs when TimeMin changes: restores a lost TimeMax binding and, in Day interval, resets
        /// the visible window to fit the new bounds.
        /// </summary>
        private static void OnTimeMinChanged(DependencyObject dependencyObject,
                                             DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var timeSlider = (TimeSlider) dependencyObject;
            timeSlider.UpdateBindings();
            timeSlider.ReinitializeVisiblePeriod();
        }

        // Start for visible labels on the timeline
        public static readonly DependencyProperty StartVisibleProperty =
            DependencyProperty.Register("StartVisible", typeof (DateTime), typeof(TimeSlider),
                                        new PropertyMetadata(DateTime.MinValue, OnStartVisibleChanged));

        public DateTime StartVisible
        {
            get { return (DateTime) GetValue(StartVisibleProperty); }
            set { SetValue(StartVisibleProperty, value); }
        }

        // Maximum upper limit for dates
        public static readonly DependencyProperty TimeMaxProperty =
            DependencyProperty.Register("TimeMax", typeof (DateTime), typeof(TimeSlider),
                                        new PropertyMetadata(DateTime.MinValue, OnTimeMaxChanged));

        /// <summary>
        /// Same reaction as for TimeMin, since the visible window is derived from both bounds.
        /// </summary>
        private static void OnTimeMaxChanged(DependencyObject dependencyObject,
                                             DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var timeSlider = (TimeSlider) dependencyObject;
            timeSlider.UpdateBindings();
            timeSlider.ReinitializeVisiblePeriod();
        }

        /// <summary>
        /// The first binding expression UpdateBindings finds on TimeMax, kept so that binding can
        /// be rebuilt if it later disappears; once set it is never replaced.
        /// </summary>
        private BindingExpression _timeMaxBindingExpression;

        // End for visible labels on the timeline
        public static readonly DependencyProperty EndVisibleProperty =
            DependencyProperty.Register("EndVisible", typeof (DateTime), typeof(TimeSlider),
                                        new PropertyMetadata(DateTime.MinValue, OnEndVisibleChanged));

        public DateTime EndVisible
        {
            get { return (DateTime) GetValue(EndVisibleProperty); }
            set { SetValue(EndVisibleProperty, value); }
        }

        public static readonly DependencyProperty TimeRangeStartProperty =
            DependencyProperty.Register("TimeRangeStart", typeof (DateTime), typeof(TimeSlider),
                                        new PropertyMetadata(DateTime.MinValue, OnTimeRangeStartChanged));

        public DateTime TimeRangeStart
        {
            get { return (DateTime) GetValue(TimeRangeStartProperty); }
            set { SetValue(TimeRangeStartProperty, value); }
        }
        /// <summary>
        /// Backing field for TimeRangeStartInternal; the static start callback writes it directly
        /// so the internal change logic does not run again.
        /// </summary>
        private DateTime _startSelection;

        public static readonly DependencyProperty TimeRangeEndProperty =
            DependencyProperty.Register("TimeRangeEnd", typeof (DateTime), typeof(TimeSlider),
                                        new PropertyMetadata(DateTime.MinValue, OnTimeRangeEndChanged));

        public DateTime TimeRangeEnd
        {
            get { return (DateTime) GetValue(TimeRangeEndProperty); }
            set { SetValue(TimeRangeEndProperty, value); }
        }
        /// <summary>
        /// Shared backing field: TimeRangeEndInternal and SelectedTimeInternal both read and write
        /// it, so in Time mode the selected time is also the end of the drawn selection.
        /// </summary>
        private DateTime _endSelection;

        public DateTime TimeMin
        {
            get { return (DateTime) GetValue(TimeMinProperty); }
            set { SetValue(TimeMinProperty, value); }
        }

        public DateTime TimeMax
        {
            get { return (DateTime) GetValue(TimeMaxProperty); }
            set { SetValue(TimeMaxProperty, value); }
        }

        /// <summary>
        /// When true (the default), every drag step is copied to the public dependency properties;
        /// when false the copy happens only in the mouse-up handlers, so bound consumers see one
        /// update per drag.
        /// </summary>
        public bool IsSynchronizeValuesImmediately
        {
            get { return (bool)GetValue(IsSynchronizeValuesImmediatelyProperty); }
            set { SetValue(IsSynchronizeValuesImmediatelyProperty, value); }
        }

        public Visibility PlayerVisibility
        {
            get { return (Visibility) GetValue(PlayerVisibilityProperty); }
            set { SetValue(PlayerVisibilityProperty, value); }
        }

        /// <summary>
        /// While true, the End ellipse is disabled and OnSelectedTimeChanged may scroll a Day
        /// window to keep the selected time in view.
        /// </summary>
        public bool IsPlaying
        {
            get { return (bool) GetValue(IsPlayingProperty); }
            set { SetValue(IsPlayingProperty, value); }
        }

        public string PlayerButtonContent
        {
            get { return (string) GetValue(PlayerButtonContentProperty); }
            set { SetValue(PlayerButtonContentProperty, value); }
        }
        
        /// <summary>
        /// Drag-side view of the range start. A new value is stored, then
        /// OnTimeRangeStartInternalChanged clamps it and updates text and selection, then it is
        /// copied to TimeRangeStart when synchronizing immediately; that copy re-enters
        /// OnTimeRangeStartChanged, which returns early because the value already matches the
        /// field.
        /// </summary>
        public DateTime TimeRangeStartInternal
        {
            get { return _startSelection; }
            set
            {
                // The equality check ends the recursion: OnTimeRangeStartInternalChanged sets this
                // property again with the clamped value, which only does work if clamping changed
                // it.
                if (_startSelection == value)
                    return;

                _startSelection = value;
                OnTimeRangeStartInternalChanged(_startSelection);

                if (IsSynchronizeValuesImmediately)
                    TimeRangeStart = _startSelection;
            }
        }

        /// <summary>
        /// Drag-side view of the range end, stored in the field shared with SelectedTimeInternal;
        /// in Time mode with immediate synchronization it also pushes the value to SelectedTime.
        /// </summary>
        public DateTime TimeRangeEndInternal
        {
            get { return _endSelection; }
            set
            {
                if (_endSelection == value)
                    return;

                _endSelection = value;
                OnTimeRangeEndInternalChanged(_endSelection);

                if (IsSynchronizeValuesImmediately)
                {
                    TimeRangeEnd = _endSelection;
                    if (TimeSliderSelectionMode.Time == SelectionMode)
                        SelectedTime = TimeRangeEnd;
                }
            }
        }

        /// <summary>
        /// Time-mode setter for the shared end field. With immediate synchronization it hands the
        /// value to SelectedTime, whose callback clamps and redraws; otherwise it calls
        /// OnTimeRangeEndInternalChanged directly to clamp, update EndDateText and redraw without
        /// touching public properties.
        /// </summary>
        public DateTime SelectedTimeInternal
        {
            get { return _endSelection; }
            set
            {
                if (_endSelection == value)
                    return;

                _endSelection = value;

                if (IsSynchronizeValuesImmediately)
                    SelectedTime = _endSelection;
                else
                    OnTimeRangeEndInternalChanged(_endSelection);
            }
        }

        /// <summary>
        /// Opens the date-time picker panel for the right-clicked ellipse. The ellipse's top-left
        /// corner is mapped into LayoutRoot coordinates and the panel's left margin is set from
        /// that X, keeping its vertical margins. In Time mode SelectedDateTimePickerPanel is used;
        /// otherwise the ellipse named End opens the end panel and any other sender the start
        /// panel.
        /// </summary>
        private void EllipseMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var ellipse = (Ellipse) sender;
            var point = ellipse.TransformToAncestor(LayoutRoot).Transform(new Point(0, 0));
            var dateTimePickerPanel =   TimeSliderSelectionMode.Time == _selectionMode
                                     ?  SelectedDateTimePickerPanel
                                     :  ellipse.Name == "End"
                                        ?   EndDateTimePickerPanel
                                        :   StartDateTimePickerPanel;
            Thickness currentMargin = dateTimePickerPanel.Margin;
            var newMargin = new Thickness(point.X - 123, currentMargin.Top, 0, currentMargin.Bottom);
            dateTimePickerPanel.Margin = newMargin;
            dateTimePickerPanel.Show();
        }

        /// <summary>
        /// Public single-time value; its callback acts only in Time mode.
        /// </summary>
        public static readonly DependencyProperty SelectedTimeProperty =
            DependencyProperty.Register("SelectedTime", typeof (DateTime), typeof(TimeSlider),
                                        new PropertyMetadata(DateTime.MinValue, OnSelectedTimeChanged));
        
        public DateTime SelectedTime
        {
            get { return (DateTime) GetValue(SelectedTimeProperty); }
            set { SetValue(SelectedTimeProperty, value); }
        }

        /// <summary>
        /// Applies a new SelectedTime in Time mode: clamps it into TimeMin..TimeMax, stores it in
        /// the shared end field, redraws the selection and, while playing, scrolls a Day window so
        /// the time stays visible.
        /// </summary>
        private static void OnSelectedTimeChanged(DependencyObject dependencyObject,
                                                  DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var timeSlider = (TimeSlider) dependencyObject;
            if (TimeSliderSelectionMode.Time != timeSlider._selectionMode)
                return;

            // Clamping works on a local copy. Example: with TimeMax at noon of some day, a
            // SelectedTime of 18:00 that day is stored as noon.
            DateTime newSelectedTime = timeSlider.SelectedTime;
            if (timeSlider.SelectedTime < timeSlider.TimeMin)
            {
                newSelectedTime = timeSlider.TimeMin;
            }
            if (timeSlider.SelectedTime > timeSlider.TimeMax)
            {
                newSelectedTime = timeSlider.TimeMax;
            }

            // With immediate synchronization this setter writes the clamped value back to
            // SelectedTime, re-entering this callback once; the nested pass finds the field
            // unchanged, so the setter does nothing there.
            timeSlider.SelectedTimeInternal = newSelectedTime;
            timeSlider.RenderSelection();

            // Auto-scroll applies only while playing, in Day interval, and when the window spans
            // more than three days.
            if (timeSlider.IsPlaying)
                if (TimeSliderIntervalType.Day == timeSlider.Interval)
                    if (timeSlider.EndVisible - timeSlider.StartVisible > new TimeSpan(3, 0, 0, 0))
                    {
                        // Near the right edge (after EndVisible minus two days) both ends move
                        // forward by the whole days from StartVisible to the time, less one.
                        // Example: window from the 1st to the 11th, time on the 10th at noon: 9.5
                        // days truncate to 9, less one gives 8, so the window becomes the 9th to
                        // the 19th.
                        if (newSelectedTime > timeSlider.EndVisible.AddDays(-2))
                        {
                            int gran = ((int)(newSelectedTime - timeSlider.StartVisible).TotalDays)-1;
                            // An end holding MinValue is left as it is instead of being shifted.
                            timeSlider.StartVisible = DateTime.MinValue != timeSlider.StartVisible ? timeSlider.StartVisible.AddDays(gran) : DateTime.MinValue;
                            timeSlider.EndVisible = DateTime.MinValue != timeSlider.EndVisible ? timeSlider.EndVisible.AddDays(gran) : DateTime.MinValue;
                            timeSlider.Render();
                        }

                        // If the time has fallen before StartVisible, the shift is the whole days
                        // between them, negated, minus one. Example: StartVisible on the 10th and
                        // time on the 7th at noon: 2.5 days truncate to 2, giving -3, so
                        // StartVisible moves to the 7th and the time is inside again.
                        if (newSelectedTime < timeSlider.StartVisible)
                        {
                            int gran = -((int)(timeSlider.StartVisible - newSelectedTime).TotalDays)-1; 
                            timeSlider.StartVisible = DateTime.MinValue != timeSlider.StartVisible ? timeSlider.StartVisible.AddDays(gran) : DateTime.MinValue;
                            timeSlider.EndVisible = DateTime.MinValue != timeSlider.EndVisible ? timeSlider.EndVisible.AddDays(gran) : DateTime.MinValue;
                            timeSlider.Render();
                        }

                   }

            // EndDateText comes from the shared end field, which in Time mode holds the selected
            // time; ShowTime picks the converter's "ShowUTC" or "DateOnly" format.
            var converter = new DateTimeConverter();
            timeSlider.EndDateText.Text = converter.Convert(timeSlider.TimeRangeEndInternal, null, timeSlider.ShowTime ? "ShowUTC" : "DateOnly", null) as string;
        }

        /// <summary>
        /// The named elements exist only after InitializeComponent, so handler wiring, the title
        /// binding, Reset and UpdateBindings all follow it.
        /// </summary>
        public TimeSlider()
        {
            InitializeComponent();

            // Both ellipses share one right-click handler, which tells them apart by name.
            End.MouseRightButtonDown += EllipseMouseRightButtonDown;
            Start.MouseRightButtonDown += EllipseMouseRightButtonDown;

            Binding titleBinding = new Binding("Title") { Source = this };
            TitleTextBlock.SetBinding(TextBlock.TextProperty, titleBinding);

            Reset();

            UpdateBindings();

            // Listens through a weak event so the shared settings object does not keep this
            // control alive; only IsUseLocalTime changes are handled, by re-formatting the date
            // texts.
            WeakEventManager<SettingsToolsState, PropertyChangedEventArgs>.AddHandler(
                CurrentConfiguration.Instance.SettingsToolsState, "PropertyChanged",
                (sender, args) =>
                    {
                        if ("IsUseLocalTime" != args.PropertyName)
                            return;

                        // BeginInvoke queues the update on the control's own dispatcher, so the
                        // text blocks are written on their thread whichever thread raised the
                        // event.
                        Dispatcher.BeginInvoke((Action)(() =>
                            {
                                var converter = new DateTimeConverter();
                                // In Time mode only the end text is shown, taken from the shared
                                // end field; in TimeRange mode both texts come from the public
                                // properties.
                                if (TimeSliderSelectionMode.Time == _selectionMode)
                                {
                                    EndDateText.Text = converter.Convert(TimeRangeEndInternal, null, ShowTime ? "ShowUTC" : "DateOnly", null) as string;
                                    return;
                                }

                                StartDateText.Text = converter.Convert(TimeRangeStart, null, ShowTime ? "ShowUTC" : "DateOnly", null) as string;
                                EndDateText.Text = converter.Convert(TimeRangeEnd, null, ShowTime ? "ShowUTC" : "DateOnly", null) as string;
                            }));
                    }
                );

            // Command behind the player button; it only flips IsPlaying.
            PlayingModeChangeCommand = new DelegateCommand(PlayingModeChange);
}

        public event ChangedEventHandler Changed;

        /// <summary>
        /// Day or Month labelling; TimeToX, XToTime, rendering and the window callbacks all switch
        /// on it. The setter re-renders but leaves the visible window as it is.
        /// </summary>
        public TimeSliderIntervalType Interval
        {
            get
            {
                return _interval;
            }
            set
            {
                _interval = value;
                Render();
            }
        }
        private TimeSliderIntervalType _interval;

        /// <summary>
        /// Write-only; each set replaces the range rectangle's fill with a new brush of that
        /// colour.
        /// </summary>
        public Color TimeRangeColor
        {
            set
            { 
                SolidColorBrush brush = new SolidColorBrush(value);
                TimeRangeRectangle.Fill = brush;
            } 
        }

        /// <summary>
        /// Chooses between the converter's "ShowUTC" and "DateOnly" formats for the date texts;
        /// Reset sets it true.
        /// </summary>
        private bool _showTime;

        /// <summary>
        /// Time mode hides the start handle group and the range rectangle, leaving one handle for
        /// SelectedTime; TimeRange mode shows both. Values other than these two leave visibility as
        /// it was. The timeline is re-rendered afterwards.
        /// </summary>
        public TimeSliderSelectionMode SelectionMode
        {
            get
            {
                return _selectionMode;
            }
            set
            { 
                _selectionMode = value; 
                switch (_selectionMode)
                {
                    case TimeSliderSelectionMode.Time:
                        RangeStartAssembly.Visibility = Visibility.Collapsed;
                        TimeRangeRectangle.Visibility = Visibility.Collapsed;
                        break;
                    case TimeSliderSelectionMode.TimeRange:
                        RangeStartAssembly.Visibility = Visibility.Visible;
                        TimeRangeRectangle.Visibility = Visibility.Visible;
                        break;
                }
                Render();
             }
        }
        private TimeSliderSelectionMode _selectionMode;

        // The maximum time between start and end of selection
        public static readonly DependencyProperty MaxTimeSpanProperty =
            DependencyProperty.Register( "MaxTimeSpan", typeof (TimeSpan), typeof (TimeSlider), 
                                         new PropertyMetadata( new TimeSpan(365,0,0,0) ) );

        /// <summary>
        /// Upper limit on end minus start in TimeRange mode; the start and end callbacks move the
        /// other end when it is exceeded. Example: with the default 365 days, a start set 400 days
        /// before the current end moves the end to the start plus 365 days.
        /// </summary>
        public TimeSpan MaxTimeSpan
        {
            get { return (TimeSpan) GetValue(MaxTimeSpanProperty); }
            set { SetValue(MaxTimeSpanProperty, value); }
        }

        // The player visibility (a button with at forwards and backwards buttons).
        public static readonly DependencyProperty PlayerVisibilityProperty =
            DependencyProperty.Register("PlayerVisibility", typeof(Visibility), typeof(TimeSlider),
                                        new PropertyMetadata(Visibility.Collapsed, null));

        public static readonly DependencyProperty IsSynchronizeValuesImmediatelyProperty =
            DependencyProperty.Register("IsSynchronizeValuesImmediately", typeof(bool), typeof(TimeSlider),
                                        new PropertyMetadata(true, null));

        // The player playing status (is playing or not).
        public static readonly DependencyProperty IsPlayingProperty =
            DependencyProperty.Register("IsPlaying", typeof(bool), typeof(TimeSlider),
                                        new PropertyMetadata(false, OnIsPlayingPropertyChanged));

        /// <summary>
        /// Glyph of the player button; OnIsPlayingPropertyChanged swaps it between the play and
        /// stop signs.
        /// </summary>
        public static readonly DependencyProperty PlayerButtonContentProperty =
            DependencyProperty.Register("PlayerButtonContent", typeof(string), typeof(TimeSlider),
                                        new PropertyMetadata(" ▶ "));

        /// <summary>
        /// Setting it re-renders the timeline and selection; the date texts pick up the new format
        /// only when they are next written.
        /// </summary>
        public bool ShowTime
        {
            get { return _showTime; }
            set
            {
                _showTime = value;
                Render();
            }
        }

        /// <summary>
        /// Swaps the button glyph and disables the End ellipse while playing, so the end handle
        /// cannot be dragged during playback.
        /// </summary>
        private static void OnIsPlayingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var timeSlider = (TimeSlider)d;
            if ((bool) e.NewValue)
            {
                timeSlider.PlayerButtonContent = " ■ ";
                timeSlider.End.IsEnabled = false;
            }
            else
            {
                timeSlider.PlayerButtonContent = " ▶ ";
                timeSlider.End.IsEnabled = true;
            }
        }

        // The player.
        public ICommand PlayingModeChangeCommand { get; private set; }

        private void PlayingModeChange(object obj)
        {
            IsPlaying = !IsPlaying;
        }

        /// <summary>
        /// Restores defaults: a window from the first day of the month ten months before the
        /// current UTC month to the last second of the second month after it. Example: in June the
        /// window runs from 1 August of the previous year to 31 August at 23:59:59. Interval, mode
        /// and flags are written to fields, bypassing the setters that would re-render.
        /// </summary>
        public void Reset()
        {
            StartVisible = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1).AddMonths(-10);
            EndVisible = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1).AddMonths(3).Subtract(new TimeSpan(0, 0, 1));

            _interval = TimeSliderIntervalType.Month;
            _isMovingStart = false;
            _isMovingEnd = false;
            _showTime = true;
            _selectionMode = TimeSliderSelectionMode.TimeRange;
        }

        // Determines the horizontal position of a time on the timeline,
        // between StartVisible and EndVisible
        private double TimeToX(DateTime time)
        {
            // Linear map from time to pixels over TimelineLabels.ActualWidth. Day spans exactly
            // StartVisible to EndVisible; Month widens the span to whole months, from the first of
            // StartVisible's month to the first of the month after EndVisible. Times at or before
            // the left edge give 0, with no clamp on the right. Example: a ten-day Day window on
            // 600 pixels puts a time five days in at 300.
            switch (_interval)
            {
                case TimeSliderIntervalType.Day:
                    {
                        TimeSpan rangeSpan = EndVisible - StartVisible;
                        TimeSpan selectionSpan = time - StartVisible;
                        return selectionSpan.TotalSeconds <= 0 ? 0 : TimelineLabels.ActualWidth * selectionSpan.TotalSeconds / rangeSpan.TotalSeconds;
                    }
                case TimeSliderIntervalType.Month:
                    {
                        TimeSpan rangeSpan = RoundUp(EndVisible) - RoundDown(StartVisible);
                        TimeSpan selectionSpan = time - RoundDown(StartVisible);
                        return selectionSpan.TotalSeconds <= 0 ? 0 : TimelineLabels.ActualWidth * selectionSpan.TotalSeconds / rangeSpan.TotalSeconds;
                    }
                default:
                    {
                        return 0.0;
                    }
            }
        }

        // Determines a value between StartVisible and EndVisible which identifies 
        // the time at the position x
        private DateTime XToTime(double x)
        {
            // Inverse of TimeToX for the same interval, without clamping: positions outside the
            // strip give times outside the window, which the drag handlers then limit. Example:
            // ten-day window, 600 pixels, x = 150 gives StartVisible plus 2.5 days. Other
            // intervals return DateTime's default, equal to MinValue.
            switch (_interval)
            {
                case TimeSliderIntervalType.Day:
                    {
                        TimeSpan rangeSpan = EndVisible - StartVisible;
                        var selectionSpanSeconds = rangeSpan.TotalSeconds * x / TimelineLabels.ActualWidth;
                        return StartVisible.AddSeconds(selectionSpanSeconds);
                    }
                case TimeSliderIntervalType.Month:
                    {
                        TimeSpan rangeSpan = RoundUp(EndVisible) - RoundDown(StartVisible);
                        var selectionSpanSeconds = rangeSpan.TotalSeconds * x / TimelineLabels.ActualWidth;
                        return RoundDown(StartVisible).AddSeconds(selectionSpanSeconds);
                    }
                default:
                    return new DateTime();
            }
        }

        /// <summary>
        /// Applies an outside or handler write to TimeRangeStart, only in TimeRange mode and only
        /// when it differs from the stored start; that equality check ends every write-back. The
        /// value is raised to TimeMin, the end is pushed forward if the start passed it, then the
        /// value is lowered to TimeMax.
        /// </summary>
        private static void OnTimeRangeStartChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var timeSlider = (TimeSlider)dependencyObject;
            if (timeSlider._selectionMode != TimeSliderSelectionMode.TimeRange)
                return;

            var converter = new DateTimeConverter();

            if (timeSlider._selectionMode != TimeSliderSelectionMode.TimeRange)
                return;

            DateTime newValue = timeSlider.TimeRangeStart;
            if (newValue == timeSlider.TimeRangeStartInternal)
                return;

            if (newValue < timeSlider.TimeMin)
                newValue = timeSlider.TimeMin;
            if (newValue > timeSlider.TimeRangeEnd)
                timeSlider.TimeRangeEnd = newValue;
            if(newValue > timeSlider.TimeMax)
                newValue = timeSlider.TimeMax;

            timeSlider._startSelection = newValue;
            // The field is set before the write-back, so the re-entered callback stops at the
            // equality check above.
            timeSlider.TimeRangeStart = newValue;

            timeSlider.StartDateText.Text = converter.Convert(newValue, null, timeSlider.ShowTime ? "ShowUTC" : "DateOnly", null) as string;

            // Keeps the range within MaxTimeSpan by moving the end; that nested change runs
            // OnTimeRangeEndChanged, which also redraws.
            if (timeSlider.TimeRangeEndInternal - newValue > timeSlider.MaxTimeSpan)
                timeSlider.TimeRangeEnd = newValue + timeSlider.MaxTimeSpan;

            timeSlider.RenderSelection();
        }

        /// <summary>
        /// Drag-side counterpart of OnTimeRangeStartChanged, active only in TimeRange mode: clamps
        /// into TimeMin..TimeMax, updates the start text, enforces MaxTimeSpan by moving the
        /// internal end and redraws, all without writing TimeRangeStart.
        /// </summary>
        private void OnTimeRangeStartInternalChanged(DateTime newValue)
        {
            if (SelectionMode != TimeSliderSelectionMode.TimeRange)
                return;

            if (newValue < TimeMin)
                newValue = TimeMin;
            if (newValue > TimeMax)
                newValue = TimeMax;

            // Stores the clamped value through the property; if clamping changed nothing the
            // setter's equality check returns at once.
            TimeRangeStartInternal = newValue;

            var converter = new DateTimeConverter();
            StartDateText.Text = converter.Convert(newValue, null, ShowTime ? "ShowUTC" : "DateOnly", null) as string;

            // The end is moved through TimeRangeEndInternal, so with immediate synchronization the
            // public end follows too.
            if (TimeRangeEndInternal - newValue > MaxTimeSpan)
                TimeRangeEndInternal = newValue + MaxTimeSpan;

            RenderSelection();
        }

        /// <summary>
        /// End counterpart of OnTimeRangeStartChanged: raise to TimeMin, pull the start back if the
        /// end is now before it, lower to TimeMax, store in the shared end field, write back,
        /// update text, enforce MaxTimeSpan by moving the start, redraw.
        /// </summary>
        private static void OnTimeRangeEndChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var timeSlider = (TimeSlider)dependencyObject;
            if (timeSlider._selectionMode != TimeSliderSelectionMode.TimeRange)
                return;

            var converter = new DateTimeConverter();

            if (timeSlider._selectionMode != TimeSliderSelectionMode.TimeRange)
                return;

            DateTime newValue = timeSlider.TimeRangeEnd;
            if (newValue == timeSlider.TimeRangeEndInternal)
                return;

            if (newValue < timeSlider.TimeMin)
                newValue = timeSlider.TimeMin;
            if (newValue < timeSlider.TimeRangeStart)
                timeSlider.TimeRangeStart = newValue;
            if(newValue > timeSlider.TimeMax)
                newValue = timeSlider.TimeMax;


            timeSlider._endSelection = newValue;
            // Same write-back guard as for the start: the field already holds the value, so the
            // re-entered callback returns at once.
            timeSlider.TimeRangeEnd = newValue;

            timeSlider.EndDateText.Text = converter.Convert(newValue, null, timeSlider.ShowTime ? "ShowUTC" : "DateOnly", null) as string;

            // Example: with a 365-day limit and the stored start 400 days before the new end,
            // TimeRangeStart becomes the end minus 365 days.
            if (newValue - timeSlider.TimeRangeStartInternal > timeSlider.MaxTimeSpan)
                timeSlider.TimeRangeStart = newValue - timeSlider.MaxTimeSpan;

            timeSlider.RenderSelection();
        }

        /// <summary>
        /// Clamps to the bounds in every mode, because Time mode reaches here through
        /// SelectedTimeInternal; the MaxTimeSpan check that moves the internal start applies only
        /// in TimeRange mode. Redraws without writing TimeRangeEnd.
        /// </summary>
        private void OnTimeRangeEndInternalChanged(DateTime newValue)
        {
            if (newValue < TimeMin)
                newValue = TimeMin;
            if (newValue > TimeMax)
                newValue = TimeMax;

            TimeRangeEndInternal = newValue;

            var converter = new DateTimeConverter();
            EndDateText.Text = converter.Convert(newValue, null, ShowTime ? "ShowUTC" : "DateOnly", null) as string;

            if (SelectionMode == TimeSliderSelectionMode.TimeRange &&
                newValue - TimeRangeStartInternal > MaxTimeSpan)
                TimeRangeStartInternal = newValue - MaxTimeSpan;

            RenderSelection();
        }

        /// <summary>
        /// Keeps the window at least one day (Day) or one month (Month) wide by pushing EndVisible
        /// out; when that happens the EndVisible callback renders and this one returns. MinValue is
        /// ignored without rendering. Example, Day: start moved to the 12th while the end is the
        /// 12th at noon pushes the end to the 13th.
        /// </summary>
        private static void OnStartVisibleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            if(e.OldValue!=null && (DateTime)e.OldValue == (DateTime)e.NewValue)
                return;

            if (DateTime.MinValue == (DateTime)e.NewValue)
                return;
            

            var timeSlider = (TimeSlider)dependencyObject;

            if (TimeSliderIntervalType.Day == timeSlider.Interval)
                if (timeSlider.EndVisible < ((DateTime)e.NewValue).AddDays(1))
                {
                    timeSlider.EndVisible = ((DateTime)e.NewValue).AddDays(1);
                    return;
                }

            if (TimeSliderIntervalType.Month == timeSlider.Interval)
                if (timeSlider.EndVisible < ((DateTime)e.NewValue).AddMonths(1))
                {
                    timeSlider.EndVisible = ((DateTime)e.NewValue).AddMonths(1);
                    return;
                }

            timeSlider.Render();
        }

        /// <summary>
        /// End counterpart: MinValue clears StartVisible too, whose callback ignores it, so nothing
        /// renders. Otherwise a start less than one day or one month before the new end is pulled
        /// back to exactly that distance, and that StartVisible callback renders.
        /// </summary>
        private static void OnEndVisibleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null && (DateTime)e.OldValue == (DateTime)e.NewValue)
                return;

            var timeSlider = (TimeSlider)dependencyObject;

            if (DateTime.MinValue == (DateTime)e.NewValue)
            {
                timeSlider.StartVisible = DateTime.MinValue;
                return;
            }

            if (TimeSliderIntervalType.Day == timeSlider.Interval)
                if (((DateTime)e.NewValue).AddDays(-1) < timeSlider.StartVisible)
                {
                    timeSlider.StartVisible = ((DateTime)e.NewValue).AddDays(-1);
                    return;
                }

            if (TimeSliderIntervalType.Month == timeSlider.Interval)
                if (((DateTime)e.NewValue).AddMonths(-1) < timeSlider.StartVisible)
                {
                    timeSlider.StartVisible = ((DateTime)e.NewValue).AddMonths(-1);
                    return;
                }

            timeSlider.Render();
        }

        /// <summary>
        /// Keeps TimeMax bound. The first binding found is remembered; if TimeMax later has none, a
        /// new two-way binding with the same path is attached to the current DataContext. Only the
        /// path is carried over. Any exception is swallowed, leaving TimeMax as it is.
        /// </summary>
        private void UpdateBindings()
        {
            try
            {
                var newBindingExpression = GetBindingExpression(TimeMaxProperty);
                if (newBindingExpression != null && _timeMaxBindingExpression == null)
                    _timeMaxBindingExpression = newBindingExpression;
                else if (newBindingExpression == null && _timeMaxBindingExpression != null)
                    SetBinding(TimeMaxProperty,
                               new Binding(_timeMaxBindingExpression.ParentBinding.Path.Path)
                               {
                                   Source = DataContext,
                                   Mode = BindingMode.TwoWay
                               });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets the window from the bounds, only in Day interval and only when neither bound is
        /// MinValue or MaxValue. Bounds up to ten days apart are shown whole, from midnight of
        /// TimeMin to the midnight after TimeMax; wider bounds show the first ten days from
        /// midnight of TimeMin.
        /// </summary>
        private void ReinitializeVisiblePeriod()
        {
            if (DateTime.MinValue == TimeMin || DateTime.MinValue == TimeMax || DateTime.MaxValue == TimeMin || DateTime.MaxValue == TimeMax)
                return;

            if (TimeSliderIntervalType.Day == _interval)
            {
                if (TimeMax - TimeMin <= new TimeSpan(10, 0, 0, 0))
                {
                    var timeMin = TimeMin;
                    StartVisible = new DateTime(timeMin.Year, timeMin.Month, timeMin.Day, 0, 0, 0);

                    // Adding 0.999 day and truncating rounds up to the next midnight: 14:00 on the
                    // 5th becomes 13:58:33.6 on the 6th, truncated to the 6th at 00:00. A TimeMax
                    // less than 86.4 seconds past midnight, or exactly at it, truncates to that
                    // same midnight.
                    var timeMax = TimeMax.AddDays(0.999);
                    EndVisible = new DateTime(timeMax.Year, timeMax.Month, timeMax.Day, 0, 0, 0);
                }
                else
                {
                    var timeMin = TimeMin;
                    StartVisible = new DateTime(timeMin.Year, timeMin.Month, timeMin.Day, 0, 0, 0);

                    var startVisible = StartVisible.AddDays(10);
                    EndVisible = new DateTime(startVisible.Year, startVisible.Month, startVisible.Day, 0, 0, 0);
                }
                
            }
        }
        
        /// <summary>
        /// Set on left-button down over the start handle and cleared on release; Start_MouseMove
        /// acts only while it is set.
        /// </summary>
        private bool _isMovingStart;

        /// <summary>
        /// The same drag flag for the end handle.
        /// </summary>
        private bool _isMovingEnd;

        #region Rendering

        /// <summary>
        /// Rebuilds the label strip from scratch, clearing columns and children first so repeated
        /// calls do not stack labels, then resizes the selection. Label widths depend on
        /// ActualWidth, so size changes, scroll buttons and the window, interval, mode and ShowTime
        /// changes all call it.
        /// </summary>
        private void Render()
        {
            TimelineLabels.ColumnDefinitions.Clear();
            TimelineLabels.Children.Clear();

            switch (_interval)
            {
                case TimeSliderIntervalType.Day:
                    {
                        RenderDays();
                        break;
                    }
                case TimeSliderIntervalType.Month:
                    {
                        RenderMonths();
                        break;
                    }
            }

            RenderSelection();
        }

        /// <summary>
        /// PreSelection gets the pixel width from the strip's left edge to the start and Selection
        /// the width from start to end, both computed from the stored fields.
        /// </summary>
        private void RenderSelection()
        {
            PreSelection.Width = new GridLength(CalculatePreSelectionWidth());
            Selection.Width = new GridLength(CalculateSelectionWidth());
        }
      
        /// <summary>
        /// One column per day from StartVisible up to but not including EndVisible, each one day
        /// wide in TimeToX. Example: a ten-day window on 600 pixels gives ten 60-pixel columns; a
        /// window ending mid-day gets a last column reaching past the strip. Nothing is drawn while
        /// either end is MinValue or MaxValue.
        /// </summary>
        private void RenderDays()
        {
            if (DateTime.MinValue == StartVisible || DateTime.MinValue == EndVisible || DateTime.MaxValue == StartVisible || DateTime.MaxValue == EndVisible)
                return;

            int column = 0;
            for (DateTime dateTime = StartVisible; dateTime < EndVisible; dateTime = dateTime.AddDays(1))
            {
                AddTimelineCell(FormatLabelTime(dateTime), TimeToX(dateTime.AddDays(1)) - TimeToX(dateTime), column++);
            }
        }

        /// <summary>
        /// One column per month stepping from StartVisible; widths come from TimeToX's whole-month
        /// span, so months of 30 and 31 days get proportionally different widths.
        /// </summary>
        private void RenderMonths()
        {
            int column = 0;
            for (DateTime dateTime = StartVisible; dateTime < EndVisible; dateTime = dateTime.AddMonths(1))
                AddTimelineCell(FormatLabelTime(dateTime), TimeToX(dateTime.AddMonths(1)) - TimeToX(dateTime), column++);
        }

        /// <summary>
        /// The apostrophe is put in afterwards through '*' because a single quote in a custom
        /// DateTime format starts a literal. Month names follow the current culture, and
        /// UppercaseFirst capitalises the first letter. Unknown intervals give "N/A".
        /// </summary>
        private string FormatLabelTime(DateTime time)
        {
            switch (_interval)
            {
                case TimeSliderIntervalType.Day:
                    return UppercaseFirst(time.ToString("dd-MMM*yy").Replace('*', '\''));
                case TimeSliderIntervalType.Month:
                    return UppercaseFirst(time.ToString("MMM*yy").Replace('*', '\''));
                default:
                    return "N/A";
            }
        }

        /// <summary>
        /// Appends a fixed-pixel column with a centred white label in it; odd and even columns get
        /// two shades of semi-transparent grey so neighbouring cells stand apart. The label height
        /// is the strip's ActualHeight at this moment.
        /// </summary>
        private void AddTimelineCell(string text, double width, int column)
        {
            var label = new TextBlock
                {
                    Text = text,
                    TextAlignment = TextAlignment.Center,
                    Height = TimelineLabels.ActualHeight,
                    Background = new SolidColorBrush(column % 2 != 0 ? 
                            Color.FromArgb(160, 100, 100, 100) :
                            Color.FromArgb(160, 150, 150, 150)),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    Foreground = new SolidColorBrush(Colors.White)
                }; 
 
            label.SetValue(Grid.ColumnProperty, column);

            var columnDefinition = new ColumnDefinition
                                   {
                                       Width = new GridLength(width)
                                   };

            TimelineLabels.ColumnDefinitions.Add(columnDefinition);

            TimelineLabels.Children.Add(label);
       }

        /// <summary>
        /// Null or empty input gives an empty string; otherwise only the first character changes,
        /// using the current culture's casing.
        /// </summary>
        private string UppercaseFirst(string s)
        {
            if (string.IsNullOrEmpty(s))
                return string.Empty;

            return char.ToUpper(s[0]) + s.Substring(1);
        }

        /// <summary>
        /// First instant of the month after the given date, even when the date is already the first
        /// of a month; December rolls into January of the next year.
        /// </summary>
        private static DateTime RoundUp(DateTime dateTime)
        {
            return 12 == dateTime.Month ? new DateTime(dateTime.Year + 1, 1, 1, 0, 0, 0, 0) : new DateTime(dateTime.Year, dateTime.Month + 1, 1, 0, 0, 0, 0);
        }

        /// <summary>
        /// First instant of the date's own month.
        /// </summary>
        private static DateTime RoundDown(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, 1, 0, 0, 0, 0);
        }

        /// <summary>
        /// TimeToX already returns 0 for times at or before the window start; the check only keeps
        /// the result non-negative.
        /// </summary>
        private double CalculatePreSelectionWidth()
        {
            double selectionXStart = TimeToX(TimeRangeStartInternal);
            return selectionXStart > 0 ? selectionXStart : 0;
        }

        /// <summary>
        /// Width from start to end, with the end clipped at the strip's right edge and zero when
        /// the end lies at or left of the left edge; a negative result is raised to 0. Example:
        /// strip 600, start at 500, end at 800 gives 100.
        /// </summary>
        private double CalculateSelectionWidth()
        {
            double selectionXStart = TimeToX(TimeRangeStartInternal);
            double selectionXEnd = TimeToX(TimeRangeEndInternal);

            double selectionWidth;
            if (selectionXEnd > 0)
            {
                if (selectionXEnd < TimelineLabels.ActualWidth)
                    selectionWidth = selectionXEnd - selectionXStart;
                else
                    selectionWidth = TimelineLabels.ActualWidth - selectionXStart;
            }
            else
            {
                selectionWidth = 0;
            }

            return selectionWidth < 0 ? 0 : selectionWidth;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Scrolls the window one day or month earlier by moving both ends; ends at MinValue stay
        /// there. Each assignment runs its own callback, and the final Render draws the finished
        /// window.
        /// </summary>
        private void Backwards_Click(object sender, RoutedEventArgs e)
        {
            switch (_interval)
            {
                case TimeSliderIntervalType.Day:
                    StartVisible = DateTime.MinValue != StartVisible ? StartVisible.AddDays(-1) : DateTime.MinValue;
                    EndVisible = DateTime.MinValue != EndVisible ? EndVisible.AddDays(-1) : DateTime.MinValue;
                    break;
                case TimeSliderIntervalType.Month:
                    StartVisible = DateTime.MinValue != StartVisible ? StartVisible.AddMonths(-1) : DateTime.MinValue;
                    EndVisible = DateTime.MinValue != EndVisible ? EndVisible.AddMonths(-1) : DateTime.MinValue;
                    break;
            }

            Render();
        }

        /// <summary>
        /// Same as Backwards_Click, one step later.
        /// </summary>
        private void Forwards_Click(object sender, RoutedEventArgs e)
        {
            switch (_interval)
            {
                case TimeSliderIntervalType.Day:
                    StartVisible = DateTime.MinValue != StartVisible ? StartVisible.AddDays(1) : DateTime.MinValue;
                    EndVisible = DateTime.MinValue != EndVisible ? EndVisible.AddDays(1) : DateTime.MinValue;
                    break;
                case TimeSliderIntervalType.Month:
                    StartVisible = DateTime.MinValue != StartVisible ? StartVisible.AddMonths(1) : DateTime.MinValue;
                    EndVisible = DateTime.MinValue != EndVisible ? EndVisible.AddMonths(1) : DateTime.MinValue;
                    break;
            }

            Render();
        }

        /// <summary>
        /// Column widths are absolute pixels, so every size change rebuilds them.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        { 
            Render();
        }

        /// <summary>
        /// Capturing the mouse keeps move and button-up events coming to the handle when the
        /// pointer leaves it during a drag.
        /// </summary>
        private void Start_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Start.CaptureMouse();
            _isMovingStart = true;
        }

        /// <summary>
        /// Ends a start drag and raises Changed; when values were held back during the drag, both
        /// stored ends are now copied to the public properties.
        /// </summary>
        private void Start_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Start.ReleaseMouseCapture();
            _isMovingStart = false;
            OnChanged(EventArgs.Empty);

            if (!IsSynchronizeValuesImmediately)
            {
                TimeRangeEnd = TimeRangeEndInternal;
                TimeRangeStart = TimeRangeStartInternal;
            }
        }

        /// <summary>
        /// Moves the start only in TimeRange mode. A position before TimeMin snaps to TimeMin;
        /// positions at or after the current end, or after TimeMax, are ignored, so the handle
        /// stays where it last was.
        /// </summary>
        private void Start_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isMovingStart)
            {
                DateTime mouse = XToTime(e.GetPosition(TimelineLabels).X);
                if (_selectionMode == TimeSliderSelectionMode.TimeRange)
                {
                    if (mouse < TimeRangeEndInternal && mouse >= TimeMin && mouse <= TimeMax)
                    {
                        TimeRangeStartInternal = mouse;
                    }
                    else if (mouse < TimeMin)
                    {
                        TimeRangeStartInternal = TimeMin;
                    }
                }
            }
        }
        
        /// <summary>
        /// Hover highlight: light blue while the pointer is over the handle, white again on leave.
        /// </summary>
        private void Start_MouseEnter(object sender, MouseEventArgs e)
        {
            Start.Fill = new SolidColorBrush(Color.FromArgb(255, 128, 192, 255));
        }

        private void Start_MouseLeave(object sender, MouseEventArgs e)
        {
            Start.Fill = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Same capture and drag flag as for the start handle.
        /// </summary>
        private void End_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            End.CaptureMouse();
            _isMovingEnd = true;
        }

        /// <summary>
        /// Also copies the stored end to SelectedTime in Time mode when values were held back
        /// during the drag.
        /// </summary>
        private void End_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            End.ReleaseMouseCapture();
            _isMovingEnd = false;
            OnChanged(EventArgs.Empty);

            if (!IsSynchronizeValuesImmediately)
            {
                TimeRangeStart = TimeRangeStartInternal;
                TimeRangeEnd = TimeRangeEndInternal;
                if (TimeSliderSelectionMode.Time == SelectionMode)
                    SelectedTime = TimeRangeEndInternal;
            }
        }

        /// <summary>
        /// TimeRange mode takes positions after the start and within the bounds, snaps positions
        /// past TimeMax to TimeMax and ignores the rest; Time mode clamps into TimeMin..TimeMax and
        /// always moves.
        /// </summary>
        private void End_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isMovingEnd)
            {
                DateTime mouse = XToTime(e.GetPosition(TimelineLabels).X);
                if (_selectionMode == TimeSliderSelectionMode.TimeRange)
                {
                    if (mouse > TimeRangeStartInternal && mouse >= TimeMin && mouse <= TimeMax)
                        TimeRangeEndInternal = mouse;
                    else if (mouse > TimeMax)
                        TimeRangeEndInternal = TimeMax;
                }
                else if (TimeSliderSelectionMode.Time == _selectionMode)
                {
                    if (mouse < TimeMin)
                        SelectedTimeInternal = TimeMin;
                    else if (mouse > TimeMax)
                        SelectedTimeInternal = TimeMax;
                    else
                        SelectedTimeInternal = mouse;
                }
            }
        }

        private void End_MouseEnter(object sender, MouseEventArgs e)
        {
            End.Fill = new SolidColorBrush(Color.FromArgb(255, 128, 192, 255));
        }

        private void End_MouseLeave(object sender, MouseEventArgs e)
        {
            End.Fill = new SolidColorBrush(Colors.White);
        }

        /// <summary>
        /// Jumps the range start to TimeMin; the start callback ignores this outside TimeRange
        /// mode, though Changed is still raised.
        /// </summary>
        private void SetToTimeRangeStart_Click(object sender, RoutedEventArgs e)
        {
            TimeRangeStart = TimeMin;
            OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Jumps the range end, or the single selected time in Time mode, to TimeMax.
        /// </summary>
        private void SetToTimeRangeEnd_Click(object sender, RoutedEventArgs e)
        {
            if (_selectionMode == TimeSliderSelectionMode.TimeRange)
                TimeRangeEnd = TimeMax;
            else if (TimeSliderSelectionMode.Time == SelectionMode)
                SelectedTime = TimeMax;

            OnChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Start is set before end: if the new start passes the current end, the start callback
        /// first moves the end up to it, and the end is then set to its own value. The callbacks
        /// act only in TimeRange mode; Changed is raised once.
        /// </summary>
        public void SetTimeRange(DateTime from, DateTime to)
        {
            TimeRangeStart = from;
            TimeRangeEnd = to;
            OnChanged(EventArgs.Empty);
        } 
        #endregion

        #region Events

        /// <summary>
        /// Invokes the Changed subscribers, if any, with this control as sender.
        /// </summary>
        protected virtual void OnChanged(EventArgs e)
        {
            if (Changed != null)
            {
                Changed(this, e);
            }
        }
        #endregion
    }
}
