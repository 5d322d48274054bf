/*
 * Draws an ordered list of ranges as one horizontal bar split into coloured segments, with a
 * draggable round handle and a value label at each boundary between neighbours. Reinitialize
 * rebuilds all visuals from Ranges and the current grid width, and ValueToX and XtoValue map
 * values to pixels and back. Dragging a handle updates that range's RangeStart and moves only the
 * affected rectangles and label in place. During a drag, _isLocalChanges stops the item change
 * events from triggering a full rebuild. A right-click adds a boundary at the clicked value or
 * removes the clicked one, then rebuilds.
 */
using ZalroVan.BL;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Brushes = System.Windows.Media.Brushes;
using Point = System.Windows.Point;

namespace ZalroVan.UI.Controls
{
    /// <summary>
    /// Interaction logic for MultiRangeControl.xaml
    /// </summary>
    public partial class MultiRangeControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiRangeControl" /> class.
        /// </summary>
        public MultiRangeControl()
        {
            InitializeComponent();
            Ranges = null;
        }

        #endregion

        #region public properties

        #region properties of DependencyProperty type

        /// <summary>
        /// The ranges
        /// </summary>
        public static readonly DependencyProperty RangesDependencyProperty =
            DependencyProperty.Register("Ranges",
                typeof(ObservableCollection<RangeInfo>), typeof(MultiRangeControl),
                new PropertyMetadata(OnRangesPropertyChanged));

        /// <summary>
        /// MinValue and MaxValue (defaults 0 and 30) map to the centres of handles pushed against
        /// the left and right edges. No change callback is registered, so new values show only
        /// after the next Reinitialize.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double),
            typeof(MultiRangeControl), new PropertyMetadata(0d));

        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double),
            typeof(MultiRangeControl), new PropertyMetadata(30d));

        /// <summary>
        /// When true, values from dragging are rounded to whole numbers, labels show no decimals,
        /// and right-click adding or removing is ignored.
        /// </summary>
        public static readonly DependencyProperty IsOneRangeProperty = DependencyProperty.Register("IsOneRange",
            typeof(bool), typeof(MultiRangeControl), new PropertyMetadata(false));

        #endregion

        #region properties for XAML

        #region getters and setters for properties of DependencyProperty type

        /// <summary>
        /// Gets or sets range values.
        /// </summary>
        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets range values.
        /// </summary>
        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the is one range.
        /// </summary>
        public bool IsOneRange
        {
            get { return (bool)GetValue(IsOneRangeProperty); }
            set { SetValue(IsOneRangeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value of ranges.
        /// </summary>
        public ObservableCollection<RangeInfo> Ranges
        {
            // Each item's RangeStart is where its segment begins. The first item is the leftmost
            // segment and gets no handle, so n items give n-1 handles.
            get { return (ObservableCollection<RangeInfo>)GetValue(RangesDependencyProperty); }
            set { SetValue(RangesDependencyProperty, value); }
        }

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Rebuilds both grids from scratch. RangesGrid children end up ordered rectangle 0, handle
        /// 1, rectangle 1, handle 2 and so on, so rectangle i sits at child 2i and the handle
        /// tagged k at child 2k-1; OnEllipseMouseMove relies on this order.
        /// </summary>
        private void Reinitialize()
        {
            RangesGrid.Children.Clear();
            LabelsGrid.Children.Clear();

            double width = RangesGrid.ActualWidth;
            // Nothing is drawn until layout gives a width of at least one handle, or while there
            // is no collection; the grids stay empty.
            if (double.IsNaN(width) || width < EllipseSize || null == Ranges)
            {
                return;
            }

            // rangeList skips the first item's start, so it holds only boundary values: for starts
            // 0, 10, 20 it is 10, 20, one entry fewer than colorList.
            var rangeList = new List<double>();
            var colorList = new List<Color>();
            foreach (var range in Ranges)
            {
                colorList.Add(range.RangeColor);
                if (1 != colorList.Count)
                {
                    rangeList.Add(range.RangeStart);
                }
            }

            var startPosition = 0d;
            for (int i = 0; i < colorList.Count; i++)
            {
                var start = startPosition;
                // Each segment ends half a handle before its boundary's x, and the last one runs
                // to the full width. Example with width 212, MinValue 0 and MaxValue 30: boundary
                // 10 maps to x 72.67, so segment 0 spans 0 to 65.67.
                var end = i < rangeList.Count ? ValueToX(rangeList[i]) - EllipseSize*0.5d : width;
                RangesGrid.Children.Add(new Rectangle
                {
                    Height = 4,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    RadiusX = 3,
                    RadiusY = 3,
                    Fill = new SolidColorBrush(colorList[i]),
                    Margin = new Thickness(start, 0, 0, 0),
                    Width = Math.Max(end - start, 0),
                    Tag = i
                });

                // The last segment has no boundary to its right, so no handle or label follows it.
                if (i >= rangeList.Count) 
                    continue;

                // reserve a distance for next rectangle
                startPosition = end;

                // The handle is drawn 12 px wide inside a 14 px slot, with 1 px of margin on each
                // side. Its Tag is the index in Ranges of the range it starts. In the example it
                // covers 66.67 to 78.67, centred on 72.67, and the next segment starts at 79.67.
                var ellipse = new Ellipse
                {
                    Stroke = new SolidColorBrush(Colors.Black),
                    Height = EllipseSize - 2,
                    Width = EllipseSize - 2,
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Fill = new SolidColorBrush(Colors.White),
                    Margin = new Thickness(startPosition + 1, 0, 1, 0),
                    Tag = i + 1
                };

                // ellipses should be above ranges
                Panel.SetZIndex(ellipse, i + 1);
                ellipse.MouseEnter += OnEllipseMouseEnter;
                ellipse.MouseLeave += OnEllipseMouseLeave;
                ellipse.MouseLeftButtonDown += OnEllipseMouseLeftButtonDown;
                ellipse.MouseLeftButtonUp += OnEllipseMouseLeftButtonUp;
                ellipse.MouseMove += OnEllipseMouseMove;
                RangesGrid.Children.Add(ellipse);

                // reserve a distance for the next rectangle
                startPosition += EllipseSize;

                var control = new TextBlock
                {
                    Foreground = new SolidColorBrush(Colors.White), 
                    FontSize = 10,
                    Tag = i + 1,
                    Text = IsOneRange ? string.Format("{0:0}", rangeList[i]) : string.Format("{0:0.0}", rangeList[i]),
                    Margin = new Thickness(3, 1, 3, 1),
                    HorizontalAlignment = HorizontalAlignment.Left,
                };

                var border = new Border
                {
                    Child = control,
                    BorderThickness = new Thickness(1),
                    BorderBrush = new SolidColorBrush(Colors.Black),
                    Background = new SolidColorBrush(Color.FromArgb(170, 32, 32, 32)),
                    // we need to put the value text at left
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Tag = i + 1,
                    CornerRadius = new CornerRadius(3)
                };

                // Measuring with an unbounded size gives the label's natural width. That width is
                // used to centre the label under the handle and, if it would overflow, to push it
                // left so it ends at the right edge of LabelsGrid.
                border.Measure(new Size(int.MaxValue, int.MaxValue));
                double textLength = border.DesiredSize.Width;
                var left = ellipse.Margin.Left + 7 + 1 - textLength / 2;
                if (LabelsGrid.ActualWidth < left + textLength)
                {
                    left = LabelsGrid.ActualWidth - textLength;
                }
                border.Margin = new Thickness(left, 0, 0, 0);

                // labels should be above ranges
                Panel.SetZIndex(border, i + 1);
                LabelsGrid.Children.Add(border);
            }
        }

        /// <summary>
        /// Runs for each new Ranges value. It makes sure there is at least one range beginning at
        /// MinValue, checks the first start, subscribes to item and collection changes, then
        /// redraws.
        /// </summary>
        private void UpdateRanges()
        {
            var ranges = Ranges;
            if (ranges == null || ranges.Count < 1)
            {
                // the first range starting position would change when it's resized
                if (null == ranges)
                {
                    // Assigning a new collection to Ranges fires the property callback again,
                    // which re-enters this method with that collection.
                    ranges = new ObservableCollection<RangeInfo>
                    { 
                        new RangeInfo { RangeStart = MinValue }
                    };
                }
                else
                {
                    ranges.Add(new RangeInfo { RangeStart = MinValue });
                }

                Ranges = ranges;
            }
            // The first range must start below MinValue + 0.1: with MinValue 0, a first start of
            // 0.05 passes and 0.1 throws.
            if (MinValue + 0.1 <= ranges[0].RangeStart)
            {
                throw new ArgumentException();
            }
            foreach (var rangeInfo in ranges)
            {
                rangeInfo.PropertyChanged += OnRangeInfoChanged;
            }

            // ReSharper disable once PossibleNullReferenceException
            ranges.CollectionChanged += OnRangesCollectionChanged;

            Reinitialize();
        }

        /// <summary>
        /// Keeps the item PropertyChanged subscriptions matching the collection's contents. It does
        /// not redraw; the code that changed the collection does that.
        /// </summary>
        private void OnRangesCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            switch (notifyCollectionChangedEventArgs.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // ReSharper disable once LoopCanBeConvertedToQuery
                    foreach (var item in notifyCollectionChangedEventArgs.NewItems)
                    {
                        // ReSharper disable once InvertIf
                        if (item is RangeInfo)
                        {
                            ((RangeInfo)item).PropertyChanged += OnRangeInfoChanged;
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // ReSharper disable once LoopCanBeConvertedToQuery
                    foreach (var item in notifyCollectionChangedEventArgs.OldItems)
                    {
                        // ReSharper disable once InvertIf
                        if (item is RangeInfo)
                        {
                            ((RangeInfo)item).PropertyChanged -= OnRangeInfoChanged;
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // ReSharper disable once LoopCanBeConvertedToQuery
                    foreach (var item in notifyCollectionChangedEventArgs.OldItems)
                    {
                        // ReSharper disable once InvertIf
                        if (item is RangeInfo)
                        {
                            ((RangeInfo)item).PropertyChanged -= OnRangeInfoChanged;
                        }
                    }
                    // ReSharper disable once LoopCanBeConvertedToQuery
                    foreach (var item in notifyCollectionChangedEventArgs.NewItems)
                    {
                        // ReSharper disable once InvertIf
                        if (item is RangeInfo)
                        {
                            ((RangeInfo)item).PropertyChanged += OnRangeInfoChanged;
                        }
                    }
                    break;
                // A reset lists no old items, so each current item is unsubscribed and then
                // subscribed again. This avoids adding a second handler to items that were already
                // subscribed.
                case NotifyCollectionChangedAction.Reset:
                    {
                        if (sender is ObservableCollection<RangeInfo>)
                        {
                            // ReSharper disable once LoopCanBeConvertedToQuery
                            // ReSharper disable once PossibleNullReferenceException
                            foreach (var rangeInfo in sender as ObservableCollection<RangeInfo>)
                            {
                                rangeInfo.PropertyChanged -= OnRangeInfoChanged;
                                rangeInfo.PropertyChanged += OnRangeInfoChanged;
                            }
                        }
                    }
                    break;
                // Moving items changes no membership, so subscriptions stay as they are.
                case NotifyCollectionChangedAction.Move:
                    break;
                default:
                    return;
            }
        }

        private void OnEllipseMouseEnter(
            object sender,
            MouseEventArgs mouseEventArgs)
        {
            var ellipse = sender as Ellipse;
            if (null == ellipse) return;
            ellipse.Fill = new SolidColorBrush(Color.FromArgb(0xff,0x80, 0xc0, 0xff));
        }

        private void OnEllipseMouseLeave(
            object sender,
            MouseEventArgs mouseEventArgs)
        {
            var ellipse = sender as Ellipse;
            if (null == ellipse) return;
            // A handle that is being dragged stays highlighted even when the pointer slips off it.
            if ((int)ellipse.Tag != (_movingValueIndex ?? -1))
            {
                ellipse.Fill = new SolidColorBrush(Colors.White);
            }
        }

        private void OnEllipseMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var ellipse = sender as Ellipse;
            if (null == ellipse) return;

            // Capturing the mouse keeps move and up events coming to this handle while the pointer
            // runs ahead of it.
            ellipse.CaptureMouse();
            _movingValueIndex = (int)ellipse.Tag;
            // Marks the drag so OnRangeInfoChanged skips full rebuilds, which would clear the
            // grids and discard the captured handle.
            _isLocalChanges = true;
            _previousMousePosition = e.GetPosition(RangesGrid);
        }

        private void OnEllipseMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var ellipse = sender as Ellipse;
            if (null == ellipse) return;

            // Only the handle that started the drag ends it.
            if ((int)ellipse.Tag == (_movingValueIndex ?? -1))
            {
                ellipse.ReleaseMouseCapture();
                _movingValueIndex = null;
                _isLocalChanges = false;
                var mousePosition = e.GetPosition(ellipse);
            }
        }

        private void OnEllipseMouseMove(object sender, MouseEventArgs e)
        {
            if (null == _movingValueIndex) return;
            var ellipse = sender as Ellipse;
            if (null == ellipse) return;
            var index = (int)ellipse.Tag;
            if (index != (_movingValueIndex ?? -1)) return;

            var mousePosition = e.GetPosition(RangesGrid);
            var deltaX = mousePosition.X - _previousMousePosition.X;
            // Moves under 1 px return before _previousMousePosition is updated, so small moves add
            // up until they pass the threshold.
            if (Math.Abs(deltaX) < 1) return;
            // sets the offset of the ellipse 
            var offsetX = MoveEllipse(ellipse, deltaX);
            // offsetX is the handle's new centre. The value is read back through XtoValue, and
            // _isLocalChanges keeps this change from rebuilding the control.
            Ranges[index].RangeStart = XtoValue(offsetX);
            ellipse.Margin = new Thickness(offsetX - EllipseSize/2+ 1, 0, 1, 0);

            var offsetLeft = offsetX - EllipseSize * 0.5 + 1;
            var offsetRight = offsetX + EllipseSize * 0.5 - 1;
            // The stored position is clamped into the handle's span, so after the pointer
            // overshoots a limit the next delta is measured from the handle's edge. With the
            // centre held at 100 and the pointer at 130, the stored x is 106, and moving back to
            // 100 moves the handle left at once.
            _previousMousePosition = new Point
            {
                X = mousePosition.X < offsetLeft ? offsetLeft :
                    offsetRight < mousePosition.X ? offsetRight : mousePosition.X,
                Y = mousePosition.Y
            };

            // change the position of the rectangles and labels
            var rect1 = RangesGrid.Children[2 * index - 2] as Rectangle;
            // The left neighbour ends 7 px before the new centre and the right one starts 7 px
            // after it, matching the layout in Reinitialize. The right rectangle widens by as much
            // as its left edge moved, so its right end stays put.
            if (null != rect1)
            {
                rect1.Width = Math.Max(0, offsetLeft - 1 - rect1.Margin.Left);
            }
            var rect2 = RangesGrid.Children[2 * index] as Rectangle;
            if (null != rect2)
            {
                var deltaMargin = rect2.Margin.Left - (offsetRight + 1);
                rect2.Margin = new Thickness(offsetRight + 1, 0, 0, 0);
                rect2.Width = Math.Max(rect2.Width + deltaMargin, 0);
            }

            // The label is found by Tag, not by child position. Its margin is reset before
            // measuring because DesiredSize includes the margin; it is then placed as in
            // Reinitialize.
            var label = LabelsGrid.Children.OfType<Border>().FirstOrDefault(i => (int)i.Tag == index);
            if (null != label)
            {
                var textBlock = label.Child as TextBlock;
                if (null != textBlock)
                {
                    textBlock.Text = IsOneRange ? string.Format("{0:0}", Ranges[index].RangeStart) : string.Format("{0:0.0}", Ranges[index].RangeStart);
                }

                label.Margin = new Thickness();
                label.Measure(new Size(int.MaxValue, int.MaxValue));
                double textLength = label.DesiredSize.Width;
                var left = ellipse.Margin.Left + 7 + 1 - textLength / 2;
                if (LabelsGrid.ActualWidth < left + textLength)
                {
                    left = LabelsGrid.ActualWidth - textLength;
                }
                label.Margin = new Thickness(left, 0, 0, 0);
            }
        }

        /// <summary>
        /// Returns the handle's new centre x. It stays at least 1 px right of the previous range's
        /// start, and 1 px left of the next range's start, or of MaxValue's x for the last handle.
        /// Example: previous start at x 72.67, centre 80 and delta -10 give max(73.67, 70) = 73.67.
        /// </summary>
        private double MoveEllipse(Ellipse ellipse, double delta)
        {
            // Margin.Left + 6 is the centre, since the 12 px handle sits 1 px into its 14 px slot.
            var offset = ellipse.Margin.Left + EllipseSize/2 - 1;
            var index = (int)ellipse.Tag;

            // Tag 0 would be the first range, which never gets a handle.
            if (0 == index)
            {
                throw new ArgumentException();
            }

            // move left
            if (delta < 0)
            {
                var leftRange = Ranges[index - 1].RangeStart;
                var prevRangeOffset = ValueToX(leftRange);
                return Math.Max(prevRangeOffset + 1, offset + delta);
            }
            // move right
            var rightRange = index + 1 < Ranges.Count ? Ranges[index + 1].RangeStart : MaxValue;
            var nextRangeOffset = ValueToX(rightRange);
            return Math.Min(nextRangeOffset - 1, offset + delta);
        }

        /// <summary>
        /// Inverse of ValueToX: x 6 maps to MinValue and width - 6 to MaxValue. With width 212,
        /// MinValue 0 and MaxValue 30, x 106 gives 30 * 100 / 200 = 15, rounded when IsOneRange.
        /// </summary>
        private double XtoValue(double x)
        {
            double width = RangesGrid.ActualWidth;
            var value = MinValue + (MaxValue - MinValue) * ((x - EllipseSize/2 + 1) / (width - EllipseSize + 2));
            return IsOneRange ? Math.Round(value) : value;
        }

        /// <summary>
        /// Maps the value onto the width minus 12, offset by 6: 15 in 0..30 on width 212 gives 6 +
        /// 0.5 * 200 = 106.
        /// </summary>
        private double ValueToX(double value)
        {
            double width = RangesGrid.ActualWidth;
            return 6.0d + (value - MinValue) / (MaxValue - MinValue) * (width - EllipseSize + 2);
        }

        /// <summary>
        /// A right-click on a handle removes that boundary, merging its range into the one on its
        /// left. A right-click anywhere else adds a boundary at the clicked value.
        /// </summary>
        private void OnMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if(IsOneRange || null == Ranges)
            {
                return;
            }

            e.Handled = true;
            foreach (var ellipse in RangesGrid.Children.OfType<Ellipse>().Where(r => r != null))
            {
                // Get the mouse position relative to the control
                Point mousePos = e.GetPosition(ellipse);

                // Check whether it's within the control bounds
                if (new Rect(new Point(), ellipse.RenderSize).Contains(mousePos))
                {
                    // The Tag is the handle's index in Ranges, so the range it starts is removed,
                    // and the collection handler drops that range's subscription.
                    var index = (int)ellipse.Tag;
                    // when removed from the range collection
                    Ranges.RemoveAt(index);
                    Reinitialize();
                    return;
                }
            }

            // Values left of MinValue become MinValue + 0.1 so the new range lands after the first
            // one; values past MaxValue are capped at MaxValue.
            var mousePosition = e.GetPosition(RangesGrid);
            var newValue = XtoValue(mousePosition.X);
            if (newValue < MinValue)
            {
                newValue = MinValue + 0.1;
            }
            if (MaxValue < newValue)
            {
                newValue = MaxValue;
            }

            // when created in the range collection
            var rangeInfo = Ranges.FirstOrDefault(info => newValue < info.RangeStart);
            // The new range goes before the first range that starts later than it, or at the end,
            // and inherits the colour of the range it splits. With starts 0, 10, 20, a click at 15
            // inserts at index 2 with the colour of index 1.
            var index2 = rangeInfo == null ? Ranges.Count : Ranges.IndexOf(rangeInfo);
            Ranges.Insert(index2, new RangeInfo { RangeStart = newValue, RangeColor = Ranges[index2 - 1].RangeColor });

            Reinitialize();
        }

        /// <summary>
        /// Positions depend on ActualWidth, so every size change redraws.
        /// </summary>
        private void OnControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Reinitialize();
        }

        private void OnRangeInfoChanged(object sender, PropertyChangedEventArgs e)
        {
            // During a drag the visuals are left alone; other changes to a range's properties
            // rebuild everything.
            if (_isLocalChanges) return;
            Reinitialize();
        }

        /// <summary>
        /// Each new Ranges value goes to UpdateRanges on the owning control.
        /// </summary>
        private static void OnRangesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var mrc = (MultiRangeControl)d;
            if (mrc == null) return;

            mrc.UpdateRanges();
        }

        /// <summary>
        /// Width in pixels reserved for each handle; ValueToX and XtoValue subtract it, plus 2,
        /// from the grid width.
        /// </summary>
        private const double EllipseSize = 14;
        /// <summary>
        /// Tag of the handle being dragged, or null when none is.
        /// </summary>
        private int? _movingValueIndex;
        // mouse position relative to the ranges grid during a drag
        private Point _previousMousePosition;
        /// <summary>
        /// True between a handle's mouse-down and mouse-up.
        /// </summary>
        private bool _isLocalChanges;
    }
}
