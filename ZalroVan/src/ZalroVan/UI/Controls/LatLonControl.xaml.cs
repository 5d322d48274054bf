/*
 * Shows one latitude or longitude in a WPF text box, as degrees with decimal minutes or, when the
 * shared IsExtendedCoordinatesFormat setting is on, as degrees, minutes and tenths of seconds. It
 * is edited one field at a time from the keyboard rather than by free typing. Initiate works out
 * the character offset and length of each field for the current type and format. Format rebuilds
 * the whole text from _degreesValue, _minutesValue and _hemisphereSymbol and reselects the active
 * field, and the key and mouse handlers move that selection or change the stored values before
 * calling Format again. In both formats seconds are kept inside the fraction of _minutesValue, so
 * GeoCoordinate needs only degrees, minutes and hemisphere. Setting Type resets the value and
 * layout, so it must come before GeoCoordinate is assigned, and Initiate must run again whenever
 * the format setting changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using ZalroVan.Configurations;
using TextBox = System.Windows.Controls.TextBox;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Interaction logic for LatLonControl.xaml
    /// </summary>
    public partial class LatLonControl
    {
        /// <summary>
        /// Chooses the degree width (two or three digits), the maximum degrees (90 or 180) and
        /// which hemisphere letters are allowed.
        /// </summary>
        public enum ControlType
        {
            Latitude = 0,
            Longitude = 1
        }

        public delegate void EnterPressedEventHandler();

        public delegate void GeoCoordinateChangedEventHandler();

        public delegate void TabPressedEventHandler();

        private ControlType _type;
        /// <summary>
        /// Upper limit for whole degrees, 90 for latitude and 180 for longitude; reaching it forces
        /// minutes and seconds to zero in Format.
        /// </summary>
        private int _maxDeg;

        /// <summary>
        /// Largest whole minute; stepping or typing past it wraps or restarts the minutes field.
        /// </summary>
        private const double MaxMin = 59;
        private const double MaxSec = 59.9;
        /// <summary>
        /// Largest value the four typed fraction digits of decimal minutes can form; a fifth digit
        /// that would exceed it starts the fraction over.
        /// </summary>
        private const int MaxMinFrac = 9999;

        /// <summary>
        /// Each field is addressed by its start offset and length in TextBox.Text, as set by
        /// Initiate. Handlers identify the active field by comparing _posBegSelection with these
        /// start offsets.
        /// </summary>
        private int _posLenDeg;

        private int _posBegDeg;
        private int _posBegMin;
        private int _posLenMin;
        private int _posBegMinFrac;
        private int _posLenMinFrac;
        private int _posBegMinFrac2;
        private int _posLenMinFrac2;
        private int _posBegHemi;
        private int _posLenHemi;


        /// <summary>
        /// Whole degrees, always taken without sign; the sign of the coordinate comes only from
        /// _hemisphereSymbol.
        /// </summary>
        private double _degreesValue;
        /// <summary>
        /// Minutes including their fraction. In extended mode the fraction also carries the
        /// seconds, so 30 minutes 15 seconds is stored as 30.25.
        /// </summary>
        private double _minutesValue;
        private double _secValue;

        /// <summary>
        /// Fraction of a minute built from the digits typed into the decimal-minutes field, for
        /// example 0.0123 after typing 1, 2 and 3.
        /// </summary>
        private double _minFract;
        /// <summary>
        /// Digits typed so far into the decimal-minutes field, kept as text so leading zeros and
        /// the count of digits are preserved; it is cleared when the whole minutes are retyped.
        /// </summary>
        private string _minut;

        /// <summary>
        /// Start and length of the field currently selected in the text box. A length of zero means
        /// no field has been chosen yet, which OnGotFocus checks.
        /// </summary>
        private int _posBegSelection;
        private int _posLenSelection;

        /// <summary>
        /// One of N, S, E or W; S and W make GeoCoordinate negative.
        /// </summary>
        private char _hemisphereSymbol;

        /// <summary>
        /// Raised when Return is pressed, since the key handler marks every key as handled.
        /// </summary>
        public event EnterPressedEventHandler EnterPressed;

        /// <summary>
        /// Raised when Tab is pressed; because the key is marked handled, the text box itself does
        /// not move focus.
        /// </summary>
        public event TabPressedEventHandler TabPressed;

        /// <summary>
        /// Raised by Format when called with notification, that is after keyboard edits or a format
        /// switch, and not when Type or GeoCoordinate is set from code.
        /// </summary>
        public event GeoCoordinateChangedEventHandler GeoCoordinateChanged;
        /// <summary>
        /// When true, key input and format-switch redraws are ignored, and the inner text box is
        /// also made read-only through the change callback.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
        "IsReadOnly", typeof(bool), typeof(LatLonControl), new PropertyMetadata(false, OnIsReadOnlyPropertyChanged));

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Mirrors the property onto the inner text box each time it changes.
        /// </summary>
        private static void OnIsReadOnlyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LatLonControl)d).TextBox.IsReadOnly = (bool)e.NewValue;
        }

        /// <summary>
        /// Sets up the settings subscription and the input handlers, then assigns Type so the field
        /// layout and the initial text exist before any use.
        /// </summary>
        public LatLonControl()
        {
            InitializeComponent();
            // The weak subscription to the shared settings object does not keep this control
            // alive. Only a change of the coordinate format flag is acted on.
            WeakEventManager<SettingsToolsState, PropertyChangedEventArgs>.AddHandler(CurrentConfiguration.Instance.SettingsToolsState, "PropertyChanged", (sender, args) =>
            {
                if (args.PropertyName == nameof(SettingsToolsState.IsExtendedCoordinatesFormat))
                {
                    // The redraw is queued on this control's dispatcher so the text box is touched
                    // on its own thread, whatever thread raised the change.
                    this.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // A read-only control keeps its old layout and text after a format switch.
                        if (IsReadOnly)
                            return;

                        // The field offsets must be recomputed for the new format before Format
                        // draws and reselects; notification is on because the displayed value may
                        // have been rounded differently.
                        Initiate();
                        Format(true);
                    }));
                }

            });
            // Mouse clicks choose a field, and PreviewKeyDown gets every key before the text box
            // can insert it.
            TextBox.MouseLeftButtonDown += OnMouseDown;
            TextBox.PreviewKeyDown += OnKeyDown;
            // Running the Type setter here fills the layout fields and draws 00° 00.0000' N or its
            // extended form.
            Type = ControlType.Latitude;
            // The inner text box takes its Foreground from this control, so setting the colour on
            // the control restyles the text.
            var binding = new Binding(nameof(Foreground)) { Source = this };
            TextBox.SetBinding(Control.ForegroundProperty, binding);
        }

        /// <summary>
        /// Setting the type discards the current value and sets the hemisphere to N or E.
        /// </summary>
        public ControlType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                _hemisphereSymbol = (_type == ControlType.Latitude) ? 'N' : 'E';
                // Any coordinate set before this point is lost, so callers must assign Type first
                // and GeoCoordinate afterwards.
                _degreesValue = 0;
                _secValue = 0;
                _minutesValue = 0;
                Initiate();
                // No GeoCoordinateChanged is raised for a change made from code.
                Format(false);
            }
        }

        /// <summary>
        /// Signed decimal degrees. For example, 12° 30.0000' S gives 12 + 30 / 60 = 12.5, negated
        /// to -12.5.
        /// </summary>
        public double GeoCoordinate
        {
            get
            {
                var result = _degreesValue + _minutesValue / 60;
                if ((_hemisphereSymbol == 'S') || (_hemisphereSymbol == 'W'))
                    result = -result;
                return result;
            }

            set
            {
                // The sign picks the hemisphere letter for the current type; zero counts as N or
                // E.
                _hemisphereSymbol = (value >= 0) ? (_type == ControlType.Latitude) ? 'N' : 'E' :
                                                     (_type == ControlType.Latitude) ? 'S' : 'W';

                double degree, minutes;
                // Split works on the absolute value, for example 45.75 gives 45 degrees and 45
                // minutes.
                Split(System.Math.Abs(value), out degree, out minutes);
                _degreesValue = degree;
                _minutesValue = minutes;
                // Draws the new value without raising GeoCoordinateChanged.
                Format(false);
            }
        }

        /// <summary>
        /// Copying the delegate to a local first means the null check and the call see the same
        /// list of handlers.
        /// </summary>
        protected virtual void RaiseTabPressed()
        {
            TabPressedEventHandler handler = TabPressed;
            if (handler != null)
            {
                handler();
            }
        }

        protected virtual void RaiseEnterPressed()
        {
            EnterPressedEventHandler handler = EnterPressed;
            if (handler != null)
            {
                handler();
            }
        }

        protected virtual void RaiseGeoCoordinateChanged()
        {
            GeoCoordinateChangedEventHandler handler = GeoCoordinateChanged;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Computes where each field sits in the text that Format writes and resets the selection
        /// start to the degrees field. It must run after the type or the format flag changes,
        /// otherwise the offsets no longer match the text.
        /// </summary>
        private void Initiate()
        {
            if (CurrentConfiguration.Instance.SettingsToolsState.IsExtendedCoordinatesFormat)
            {
                // Extended latitude text is 12° 34' 56.7" N, giving degrees at 0 (length 2),
                // minutes at 4, seconds at 8 (length 2), tenths at 11 and hemisphere at 14.
                // Longitude shifts each later offset by one.
                _maxDeg = (_type == ControlType.Latitude) ? 90 : 180;
                _posBegDeg = 0;
                _posLenDeg = (_type == ControlType.Latitude) ? 2 : 3;
                _posBegMin = _posBegDeg + _posLenDeg + 2;
                _posLenMin = 2;
                _posBegMinFrac = _posBegMin + _posLenMin + 2;
                _posLenMinFrac = 2;
                // The tenth digit follows the two second digits and the decimal point: 8 + 2 + 1 =
                // 11. The hemisphere follows the tenth digit, the quote and the space: 11 + 2 + 1
                // = 14.
                _posBegMinFrac2 = _posBegMinFrac + _posLenMin + 1;
                _posLenMinFrac2 = 1;
                _posBegHemi = _posBegMinFrac2 + _posLenMinFrac + 1;
                _posLenHemi = 1;
                _posBegSelection = 0;
            }
            else
            {
                // Plain latitude text is 12° 34.5678' N, giving degrees at 0 (length 2), minutes
                // at 4 (length 2), the four fraction digits at 7 and hemisphere at 13. Longitude
                // moves each later offset one place right.
                _maxDeg = (_type == ControlType.Latitude) ? 90 : 180;
                _posBegDeg = 0;
                _posLenDeg = (_type == ControlType.Latitude) ? 2 : 3;
                _posBegMin = _posBegDeg + _posLenDeg + 2;
                _posLenMin = 2;
                _posBegMinFrac = _posBegMin + _posLenMin + 1;
                _posLenMinFrac = 4;
                _posBegHemi = _posBegMinFrac + _posLenMinFrac + 2;
                _posLenHemi = 1;
                _posBegSelection = 0;
            }
        }

        /// <summary>
        /// Writes the text for the stored value in the current format, then restores the selection
        /// of the active field, because replacing Text would otherwise drop it. With isNotify set
        /// it also raises GeoCoordinateChanged.
        /// </summary>
        private void Format(bool isNotify)
        {
            // At the maximum degree, 90 or 180, any minutes or seconds would exceed the allowed
            // range, so they are cleared.
            if ((int)_degreesValue == _maxDeg)
            {
                _minutesValue = 0;
                _secValue = 0;
            }
            var deg = _degreesValue;
            var minutes = _minutesValue;
            var sec = 0d;
            var isExtendedFormat = CurrentConfiguration.Instance.SettingsToolsState.IsExtendedCoordinatesFormat;
            var degS = "";
            if (isExtendedFormat)
            {
                // Splits minutes into whole minutes and seconds, for example 34.945 minutes gives
                // 34 and 56.7 seconds.
                Split(minutes, out minutes, out sec);
                degS = string.Format((_type == ControlType.Latitude)
                    ? "{0:00}° {1:00}' {2:00.0}\" {3}"
                    : "{0:000}° {1:00}' {2:00.0}\" {3}", deg, minutes, sec, _hemisphereSymbol);
            }
            else
            {
                // Minutes keep four decimals, for example 34.5678.
                degS = string.Format((_type == ControlType.Latitude)
                    ? "{0:00}° {1:00.0000}' {2}"
                    : "{0:000}° {1:00.0000}' {2}", deg, minutes, _hemisphereSymbol);
            }
            
            // Replacing the text is what changes the display; the stored numbers are not touched
            // here.
            TextBox.Text = degS;
            // A disabled box shows no highlighted field.
            if (TextBox.IsEnabled)
            {
                TextBox.Select(_posBegSelection, _posLenSelection);
            }
            else
            {
                TextBox.Select(0, 0);
            }

            if (isNotify)
            {
                RaiseGeoCoordinateChanged();
            }
        }

        /// <summary>
        /// Splits a non-negative value into its whole part and sixty times its fraction, for
        /// example 12.5 gives 12 and 30. A value within 1e-11 below the next integer is first
        /// rounded up, so 12.99999999999 gives 13 and 0 rather than 12 and 59.9999….
        /// </summary>
        private static void Split(double value, out double deg, out double min)
        {
            if (System.Math.Abs(System.Math.Ceiling(value) - value) < 0.00000000001)
                value = System.Math.Ceiling(value);

            deg = System.Math.Floor(value);
            min = 60.0 * (value - deg);
        }

        /// <summary>
        /// Marks every key as handled first, so the text box never edits its own text, not even on
        /// Tab or in read-only mode. It then dispatches on the format flag read at the time of the
        /// key press.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            if (IsReadOnly) return;
            if (CurrentConfiguration.Instance.SettingsToolsState.IsExtendedCoordinatesFormat)
            {
                OnKeyDownExtended(e.Key);
            }
            else
            {
                OnKeyDownNotExtended(e.Key);
            }
        }

        /// <summary>
        /// Handles keys for the decimal-minutes layout, whose fields are degrees, minutes, minute
        /// fraction and hemisphere.
        /// </summary>
        private void OnKeyDownNotExtended(Key key)
        {
            if (IsReadOnly) return;
            switch (key)
            {
                case Key.Tab:
                    RaiseTabPressed();
                    break;

                // Moves the selection one field right, going from the hemisphere back to degrees.
                // A selection start that matches no field is left unchanged.
                case Key.Space:
                case Key.Right:
                    if (_posBegSelection == _posBegDeg)
                    {
                        _posBegSelection = _posBegMin;
                        _posLenSelection = _posLenMin;
                    }
                    else
                        if (_posBegSelection == _posBegMin)
                        {
                            _posBegSelection = _posBegMinFrac;
                            _posLenSelection = _posLenMinFrac;
                        }
                        else
                            if (_posBegSelection == _posBegMinFrac)
                            {
                                _posBegSelection = _posBegHemi;
                                _posLenSelection = _posLenHemi;
                            }
                            else
                                if (_posBegSelection == _posBegHemi)
                                {
                                    _posBegSelection = _posBegDeg;
                                    _posLenSelection = _posLenDeg;
                                }
                    TextBox.Select(_posBegSelection, _posLenSelection);
                    break;

                // Moves the selection one field left, going from degrees round to the hemisphere.
                case Key.Left:
                    if (_posBegSelection == _posBegDeg)
                    {
                        _posBegSelection = _posBegHemi;
                        _posLenSelection = _posLenHemi;
                    }
                    else
                        if (_posBegSelection == _posBegMin)
                        {
                            _posBegSelection = _posBegDeg;
                            _posLenSelection = _posLenDeg;
                        }
                        else
                            if (_posBegSelection == _posBegMinFrac)
                            {
                                _posBegSelection = _posBegMin;
                                _posLenSelection = _posLenMin;
                            }
                            else
                                if (_posBegSelection == _posBegHemi)
                                {
                                    _posBegSelection = _posBegMinFrac;
                                    _posLenSelection = _posLenMinFrac;
                                }
                    TextBox.Select(_posBegSelection, _posLenSelection);
                    break;


                // Backspace resets the value held for the selected field, then Format redraws and
                // notifies.
                case Key.Back:
                    if (_posBegSelection == _posBegDeg)
                        _degreesValue = 0;
                    else
                        if (_posBegSelection == _posBegMin)
                            _minutesValue = 0;
                    else
                        if (_posBegSelection == _posBegMinFrac)
                            _secValue = 0;

                    Format(true);
                    break;
                // Up and Down act on the selected field: on the hemisphere both swap N with S or E
                // with W; on degrees they step by one and wrap between 0 and the maximum.
                case Key.Up:
                    {
                        if (_posBegSelection == _posBegHemi)
                        {
                            if (_hemisphereSymbol == 'N')
                                _hemisphereSymbol = 'S';
                            else
                                if (_hemisphereSymbol == 'S')
                                    _hemisphereSymbol = 'N';
                                else
                                    if (_hemisphereSymbol == 'E')
                                        _hemisphereSymbol = 'W';
                                    else
                                        _hemisphereSymbol = 'E';
                        }
                        else
                            if (_posBegSelection == _posBegDeg)
                            {
                                // Degrees above the maximum wrap to 0. Reaching the maximum
                                // exactly clears the minutes so the value cannot go past 90 or
                                // 180.
                                _degreesValue++;

                                if (_degreesValue > _maxDeg)
                                    _degreesValue = 0;
                                else
                                    if ((int)_degreesValue == _maxDeg)
                                        _minutesValue = 0;
                            }
                            else
                                if (_posBegSelection == _posBegMin)
                                {
                                    // The fraction is dropped before stepping, so a step from
                                    // 30.1234 gives 31.0000. The value wraps from 59 to 0.
                                    _minutesValue = System.Math.Floor(System.Math.Round(_minutesValue, 4)) + 1;

                                    // For example, 59.5 gives 59 + 1 = 60, which wraps to 0.
                                    if (_minutesValue > MaxMin)
                                        _minutesValue = 0;
                                }
                                else
                                    if (_posBegSelection == _posBegMinFrac)
                                        _minutesValue += 0.0001;

                        // Each branch ends here, redrawing and raising GeoCoordinateChanged even
                        // when no field matched.
                        Format(true);
                        break;
                    }
                // On the fraction field, Down subtracts 0.0001 minute and may borrow from the
                // whole minute, so 31.0000 becomes 30.9999. It stops at zero.
                case Key.Down:
                    {
                        if (_posBegSelection == _posBegHemi)
                        {
                            if (_hemisphereSymbol == 'N')
                                _hemisphereSymbol = 'S';
                            else
                                if (_hemisphereSymbol == 'S')
                                    _hemisphereSymbol = 'N';
                                else
                                    if (_hemisphereSymbol == 'E')
                                        _hemisphereSymbol = 'W';
                                    else
                                        _hemisphereSymbol = 'E';
                        }
                        else
                            if (_posBegSelection == _posBegDeg)
                            {
                                _degreesValue--;

                                if (_degreesValue < 0)
                                    _degreesValue = _maxDeg;
                                else
                                    if ((int)_degreesValue == _maxDeg)
                                        _minutesValue = 0;
                            }
                            else
                                if (_posBegSelection == _posBegMin)
                                {
                                    // Rounding to four places before flooring keeps a value such
                                    // as 30.99999999 from being taken as 30. Below 0 the minutes
                                    // wrap to 59.
                                    _minutesValue = System.Math.Floor(System.Math.Round(_minutesValue, 4)) - 1;

                                    if (_minutesValue < 0)
                                        _minutesValue = MaxMin;
                                }
                                else
                                    if (_posBegSelection == _posBegMinFrac)
                                        _minutesValue = System.Math.Max(0, _minutesValue - 0.0001);

                        Format(true);
                        break;
                    }
                // Return is passed to listeners instead of being handled by the text box.
                case Key.Return:
                    RaiseEnterPressed();
                    break;

                // Typing a hemisphere letter sets it directly, but only a letter that fits the
                // control's type; other letters are ignored.
                case Key.E:
                case Key.W:
                    {
                        if (_type != ControlType.Longitude)
                            break;

                        _hemisphereSymbol = (key == Key.E) ? 'E' : 'W';
                        Format(true);
                        break;
                    }
                case Key.N:
                case Key.S:
                    {
                        if (_type != ControlType.Latitude)
                            break;

                        _hemisphereSymbol = (key == Key.N) ? 'N' : 'S';
                        Format(true);
                        break;
                    }
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    {
                        // Digit keys D0–D9 map to 0–9 by subtracting 34. Number-pad keys give
                        // 40–49 that way, so they are mapped again by subtracting 74.
                        int value = (int)key - 34;
                        if (System.Math.Abs(value) > 9)
                            value = (int)key - 74;

                        if (_posBegSelection == _posBegDeg)
                        {
                            // Digits shift in from the right, for example 4 then 5 turns 0 into
                            // 45. If the result passes the maximum the field restarts with the new
                            // digit, so 9 then 5 on a latitude gives 5, because 95 is over 90.
                            _degreesValue = _degreesValue * 10 + value;

                            if (_degreesValue > _maxDeg)
                                _degreesValue = value;

                            // Moves on to minutes once no further digit can fit: past 9 for
                            // two-digit latitude, and past 18 for longitude, since 19 followed by
                            // any digit exceeds 180.
                            if (((_type == ControlType.Latitude) && (_degreesValue > 9)) ||
                                ((_type == ControlType.Longitude) && (_degreesValue > 18)))
                            {
                                _posBegSelection = _posBegMin;
                                _posLenSelection = _posLenMin;
                            }

                            Format(true);
                        }
                        else
                            if (_posBegSelection == _posBegMin)
                            {
                                // Only whole minutes are kept here; any fraction is dropped by the
                                // rounding, for example 3.5 then 7 gives 42.
                                _minutesValue = System.Math.Round(_minutesValue * 10 + value);

                                if (_minutesValue > MaxMin)
                                    _minutesValue = value;

                                // A two-digit minute moves the selection to the fraction. Clearing
                                // _minut makes the next fraction digits start a new entry.
                                if (_minutesValue > 9)
                                {
                                    _posBegSelection = _posBegMinFrac;
                                    _posLenSelection = _posLenMinFrac;
                                }
                                _minut = "";
                                Format(true);
                            }
                            else
                                if (_posBegSelection == _posBegMinFrac)
                                {
                                    // Digits fill the fraction from the right: 1, 2, 3, 4 give
                                    // 0.0001, 0.0012, 0.0123 and 0.1234.
                                    string sValue = value.ToString();
                                    _minut += sValue;
                                    int iminut = int.Parse(_minut);

                                    // A fifth digit, possible after clicking back into a full
                                    // fraction field, exceeds 9999 and restarts the entry with
                                    // that digit alone, so 1234 then 5 gives 0.0005.
                                    if (iminut <= MaxMinFrac)
                                    {
                                        _minFract = iminut / 10000.0;
                                    }
                                    else
                                    {
                                        _minFract = value * 0.0001;
                                        _minut = sValue;
                                    }

                                    // After four digits the selection moves to the hemisphere.
                                    if (_minut.Length == 4)
                                    {
                                        _posBegSelection = _posBegHemi;
                                        _posLenSelection = _posLenHemi;
                                    }

                                    // Flooring first keeps only the whole minutes before the new
                                    // fraction is added.
                                    _minutesValue = System.Math.Floor(System.Math.Round(_minutesValue, 4)) + _minFract;
                                    Format(true);
                                }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles keys for the extended layout, whose fields are degrees, minutes, whole seconds,
        /// tenths of a second and hemisphere. Seconds are kept in the fraction of _minutesValue.
        /// </summary>
        private void OnKeyDownExtended(Key key)
        {
            switch (key)
            {
                case Key.Tab:
                    RaiseTabPressed();
                    break;

                // Moves the selection one field right: degrees, minutes, seconds, tenths,
                // hemisphere and back to degrees.
                case Key.Space:
                case Key.Right:
                    if (_posBegSelection == _posBegDeg)
                    {
                        _posBegSelection = _posBegMin;
                        _posLenSelection = _posLenMin;
                    }
                    else
                        if (_posBegSelection == _posBegMin)
                        {
                            _posBegSelection = _posBegMinFrac;
                            _posLenSelection = _posLenMinFrac;
                        }
                        else
                            if (_posBegSelection == _posBegMinFrac)
                            {
                                _posBegSelection = _posBegMinFrac2;
                                _posLenSelection = _posLenMinFrac2;
                            }
                            else
                                if (_posBegSelection == _posBegMinFrac2)
                                {
                                    _posBegSelection = _posBegHemi;
                                    _posLenSelection = _posLenHemi;
                                }
                                else
                                    if (_posBegSelection == _posBegHemi)
                                    {
                                        _posBegSelection = _posBegDeg;
                                        _posLenSelection = _posLenDeg;
                                    }
                    TextBox.Select(_posBegSelection, _posLenSelection);
                    break;

                // Moves the selection one field left through the same fields in reverse, going
                // from degrees round to the hemisphere.
                case Key.Left:
                    if (_posBegSelection == _posBegDeg)
                    {
                        _posBegSelection = _posBegHemi;
                        _posLenSelection = _posLenHemi;
                    }
                    else
                        if (_posBegSelection == _posBegMin)
                        {
                            _posBegSelection = _posBegDeg;
                            _posLenSelection = _posLenDeg;
                        }
                        else
                            if (_posBegSelection == _posBegMinFrac)
                            {
                                _posBegSelection = _posBegMin;
                                _posLenSelection = _posLenMin;
                            }
                            else
                                if (_posBegSelection == _posBegHemi)
                                {
                                    _posBegSelection = _posBegMinFrac2;
                                    _posLenSelection = _posLenMinFrac2;
                                }
                                else
                                    if (_posBegSelection == _posBegMinFrac2)
                                    {
                                        _posBegSelection = _posBegMinFrac;
                                        _posLenSelection = _posLenMinFrac;
                                    }
                    TextBox.Select(_posBegSelection, _posLenSelection);
                    break;

                // Backspace resets the value held for the selected field, then Format redraws and
                // notifies.
                case Key.Back:
                    if (_posBegSelection == _posBegDeg)
                        _degreesValue = 0;
                    else
                        if (_posBegSelection == _posBegMin)
                            _minutesValue = 0;
                        else
                            if (_posBegSelection == _posBegMinFrac)
                                _secValue = 0;
                            else
                                if (_posBegSelection == _posBegMinFrac2)
                                    _secValue = 0;

                    Format(true);
                    break;
                // Up changes the selected field: it swaps the hemisphere, steps degrees with wrap,
                // adds one minute, one second (1/60 minute) or one tenth of a second (1/600
                // minute).
                case Key.Up:
                    {
                        if (_posBegSelection == _posBegHemi)
                        {
                            if (_hemisphereSymbol == 'N')
                                _hemisphereSymbol = 'S';
                            else
                                if (_hemisphereSymbol == 'S')
                                    _hemisphereSymbol = 'N';
                                else
                                    if (_hemisphereSymbol == 'E')
                                        _hemisphereSymbol = 'W';
                                    else
                                        _hemisphereSymbol = 'E';
                        }
                        else
                            if (_posBegSelection == _posBegDeg)
                            {
                                _degreesValue++;

                                if (_degreesValue > _maxDeg)
                                    _degreesValue = 0;
                                else
                                    if ((int)_degreesValue == _maxDeg)
                                    {
                                        _minutesValue = 0;
                                        _secValue = 0;
                                    }
                            }
                            else
                                if (_posBegSelection == _posBegMin)
                                {
                                    // Unlike the plain layout, the seconds are kept when the
                                    // minute steps.
                                    _minutesValue += 1;

                                    // Wraps at 60 minutes while keeping the seconds, for example
                                    // 59.5 gives 60.5 and then 0.5. The small tolerance lets a
                                    // value that rounds to 60 still wrap.
                                    if (_minutesValue + 0.00000000001 >= MaxMin + 1)
                                        _minutesValue = System.Math.Max(0, _minutesValue - (MaxMin + 1));
                                }
                                else
                                    if (_posBegSelection == _posBegMinFrac)
                                        _minutesValue += (1.0 / 60);
                                    else
                                        if (_posBegSelection == _posBegMinFrac2)
                                            _minutesValue += (1.0 / 600);

                        Format(true);
                        break;
                    }
                // Down mirrors Up; stepping seconds or tenths is clamped at zero and may borrow
                // from the whole minute.
                case Key.Down:
                    {
                        if (_posBegSelection == _posBegHemi)
                        {
                            if (_hemisphereSymbol == 'N')
                                _hemisphereSymbol = 'S';
                            else
                                if (_hemisphereSymbol == 'S')
                                    _hemisphereSymbol = 'N';
                                else
                                    if (_hemisphereSymbol == 'E')
                                        _hemisphereSymbol = 'W';
                                    else
                                        _hemisphereSymbol = 'E';
                        }
                        else
                            if (_posBegSelection == _posBegDeg)
                            {
                                _degreesValue--;

                                if (_degreesValue < 0)
                                    _degreesValue = _maxDeg;
                                else
                                    if ((int)_degreesValue == _maxDeg)
                                    {
                                        _minutesValue = 0;
                                        _secValue = 0;
                                    }
                            }
                            else
                                if (_posBegSelection == _posBegMin)
                                {
                                    _minutesValue -= 1;

                                    // Below 0 the minutes wrap to 59 with no seconds.
                                    if (_minutesValue < 0)
                                        _minutesValue = MaxMin;
                                    else
                                        if ((int)_minutesValue == MaxMin)
                                            _secValue = 0;
                                }
                                else
                                    if (_posBegSelection == _posBegMinFrac)
                                        _minutesValue = System.Math.Max(0, _minutesValue - (1.0 / 60));
                                    else
                                        if (_posBegSelection == _posBegMinFrac2)
                                            _minutesValue = System.Math.Max(0, _minutesValue - (1.0 / 600));

                        Format(true);
                        break;
                    }
                case Key.Return:
                    RaiseEnterPressed();
                    break;

                case Key.W:
                case Key.E:
                    {
                        if (_type != ControlType.Longitude)
                            break;

                        _hemisphereSymbol = (key == Key.E) ? 'E' : 'W';
                        Format(true);
                        break;
                    }
                case Key.N:
                case Key.S:
                    {
                        if (_type != ControlType.Latitude)
                            break;

                        _hemisphereSymbol = (key == Key.N) ? 'N' : 'S';
                        Format(true);
                        break;
                    }
                // Typed digits shift into the selected field from the right and move the selection
                // on when the field is full, as in the plain layout, except that seconds replace
                // the decimal-minute digits.
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    {
                        // Digit keys D0–D9 map to 0–9 by subtracting 34, and number-pad keys by
                        // subtracting 74.
                        int value = (int)key - 34;
                        if (System.Math.Abs(value) > 9)
                            value = (int)key - 74;

                        if (_posBegSelection == _posBegDeg)
                        {
                            _degreesValue = _degreesValue * 10 + value;

                            // If the shifted value passes the maximum, the field restarts with the
                            // new digit.
                            if (_degreesValue > _maxDeg)
                                _degreesValue = value;

                            if (((_type == ControlType.Latitude) && (_degreesValue > 9)) ||
                                ((_type == ControlType.Longitude) && (_degreesValue > 18)))
                            {
                                _posBegSelection = _posBegMin;
                                _posLenSelection = _posLenMin;
                            }

                            Format(true);
                        }
                        else
                            if (_posBegSelection == _posBegMin)
                            {
                                // Whole minutes are retyped here; the rounding drops any seconds
                                // held in the fraction.
                                _minutesValue = System.Math.Round(_minutesValue * 10 + value);

                                if (_minutesValue > MaxMin)
                                    _minutesValue = value;

                                if (_minutesValue > 9)
                                {
                                    _posBegSelection = _posBegMinFrac;
                                    _posLenSelection = _posLenMinFrac;
                                }

                                Format(true);
                            }
                            else
                                if (_posBegSelection == _posBegMinFrac)
                                {
                                    // The tolerance keeps a value just under a whole minute from
                                    // losing that minute.
                                    int intPart = (int)System.Math.Floor(_minutesValue + 0.00000000001);
                                    // The current whole seconds are read back from the fraction,
                                    // with tenths dropped, and the digit is shifted in. For
                                    // example, with 5.x seconds typing 3 gives 53, so the value
                                    // becomes the whole minutes plus 53/60.
                                    int iMinut = (int)System.Math.Floor(System.Math.Round((_minutesValue - intPart) * 600) / 10.0) * 10 + value;

                                    _minutesValue = intPart + iMinut / 60.0;

                                    // Past 59 seconds the entry restarts with the new digit, so 57
                                    // then 2 gives 2 seconds, not 572.
                                    if (iMinut > MaxMin)
                                    {
                                        _minutesValue = intPart + value / 60.0;
                                        iMinut = value;
                                    }

                                    // Two-digit seconds move the selection to the tenths digit.
                                    if (iMinut > 9)
                                    {
                                        _posBegSelection = _posBegMinFrac2;
                                        _posLenSelection = _posLenMinFrac2;
                                    }

                                    Format(true);
                                }
                                else
                                    if (_posBegSelection == _posBegMinFrac2)
                                    {
                                        // Adds the typed digit as tenths of a second to the
                                        // whole seconds. For example, 12 s plus 5 gives
                                        // 12.5 s, stored as 12.5/60 minute.
                                        int iPart = (int)System.Math.Floor(_minutesValue);
                                        double fract = System.Math.Floor(System.Math.Round((_minutesValue - iPart) * 600) / 10.0) + value / 10.0;
                                        _minutesValue = iPart + (double)fract / 60.0;

                                        // A single tenths digit completes the value, so the
                                        // selection moves to the hemisphere.
                                        _posBegSelection = _posBegHemi;
                                        _posLenSelection = _posLenHemi;
                                        Format(true);
                                    }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Selects the degrees field on first focus, when no field has been chosen yet; a field
        /// chosen earlier is kept.
        /// </summary>
        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            if (IsReadOnly)
                return;
            if (_posLenSelection == 0)
            {
                _posBegSelection = _posBegDeg;
                _posLenSelection = _posLenDeg;
                TextBox.Select(_posBegSelection, _posLenSelection);
            }
        }


        /// <summary>
        /// Maps the caret position set by the click to a field in the current layout and highlights
        /// that whole field.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (CurrentConfiguration.Instance.SettingsToolsState.IsExtendedCoordinatesFormat)
            {
                OnMouseDownExtended();
            }
            else
            {
                OnMouseDownNotExtended();
            }
        }

        private void OnMouseDownNotExtended()
        {
            // The caret position is checked against each field's range, end position included,
            // from left to right.
            int selectedStart = TextBox.SelectionStart;

            // Everything up to the end of the degrees counts as degrees. A caret on a separator
            // between fields, such as position 12 in 12° 34.5678' N, matches no range and keeps
            // the previous field.
            if (selectedStart <= _posBegDeg + _posLenDeg)
            {
                _posBegSelection = _posBegDeg;
                _posLenSelection = _posLenDeg;
            }
            else
                if ((selectedStart >= _posBegMin) && (selectedStart <= _posBegMin + _posLenMin))
                {
                    _posBegSelection = _posBegMin;
                    _posLenSelection = _posLenMin;
                }
                else
                    if ((selectedStart >= _posBegMinFrac) && (selectedStart <= _posBegMinFrac + _posLenMinFrac))
                    {
                        _posBegSelection = _posBegMinFrac;
                        _posLenSelection = _posLenMinFrac;
                    }
                    else
                        if (selectedStart >= _posBegHemi)
                        {
                            _posBegSelection = _posBegHemi;
                            _posLenSelection = _posLenHemi;
                        }

            // The field found, or the previous one if none matched, is reselected.
            TextBox.Select(_posBegSelection, _posLenSelection);
        }

        /// <summary>
        /// Same mapping as the plain layout, with the extra tenths-of-a-second field between
        /// seconds and hemisphere.
        /// </summary>
        private void OnMouseDownExtended()
        {
            // For example, in 12° 34' 56.7" N a click at position 9 falls in the seconds range
            // 8–10 and selects 56.
            int selectedStart = TextBox.SelectionStart;

            if (selectedStart <= _posBegDeg + _posLenDeg)
            {
                _posBegSelection = _posBegDeg;
                _posLenSelection = _posLenDeg;
            }
            else
                if ((selectedStart >= _posBegMin) && (selectedStart <= _posBegMin + _posLenMin))
                {
                    _posBegSelection = _posBegMin;
                    _posLenSelection = _posLenMin;
                }
                else
                    if ((selectedStart >= _posBegMinFrac) && (selectedStart <= _posBegMinFrac + _posLenMinFrac))
                    {
                        _posBegSelection = _posBegMinFrac;
                        _posLenSelection = _posLenMinFrac;
                    }
                    else if ((selectedStart >= _posBegMinFrac2) && (selectedStart <= _posBegMinFrac2 + _posLenMinFrac2))
                    {
                        _posBegSelection = _posBegMinFrac2;
                        _posLenSelection = _posLenMinFrac2;
                    }
                    else
                        if (selectedStart >= _posBegHemi)
                        {
                            _posBegSelection = _posBegHemi;
                            _posLenSelection = _posLenHemi;
                        }

            TextBox.Select(_posBegSelection, _posLenSelection);
        }
    }
}
