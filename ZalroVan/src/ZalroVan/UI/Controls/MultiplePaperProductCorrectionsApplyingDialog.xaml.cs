/*
 * A dialog that shows the selected correction's active image and lets the user pan it by dragging
 * and zoom it with the mouse wheel around the cursor. The constructor binds ActiveImage to the
 * selected correction's image in the DataContext. Each new bitmap replaces the image's
 * RenderTransform with a scale-then-translate group that fits and centres it in
 * CorrectionImageHolder. Mouse-down inside the image starts panning, mouse-move shifts the
 * translation and mouse-up ends it, while the wheel doubles or halves the scale. The pan and zoom
 * handlers read the transform as a two-child group, scale first and translate second, and build a
 * fresh one when it has another shape.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using ZalroVan.Auxiliary;
using ZalroVan.UI.Models;

namespace ZalroVan.UI.Controls
{
    public partial class MultiplePaperProductCorrectionsApplyingDialog : Window
    {
        /// <summary>
        /// The change callback fires whenever the bound image changes, so every newly selected
        /// image resets the zoom and position.
        /// </summary>
        public static readonly DependencyProperty ActiveImageProperty =
            DependencyProperty.Register("ActiveImage", typeof (BitmapSource), typeof (MultiplePaperProductCorrectionsApplyingDialog),
                new PropertyMetadata(null, OnActiveImageChanged));

        private bool _isPaperChart;
        /// <summary>
        /// Set only when a left press lands on the visible image; mouse-up clears it, and so does a
        /// press while no image is shown.
        /// </summary>
        private bool _isPanning;
        /// <summary>
        /// Last position in holder coordinates; it is updated only after a move passes the 5-unit
        /// threshold, so slow drags accumulate until they cross it.
        /// </summary>
        private Point _previousMouseCoordinates;
        
        public MultiplePaperProductCorrectionsApplyingDialog(Window owner = null)
        {
            InitializeComponent();

            IsPaperChart = false;

            DialogInitializatorHelper.InitializeWindow(this, owner, 0.82, false);

            // The binding's source is the window itself, so the path goes through whatever
            // DataContext the window has at the time and ends at the selected correction's
            // ActiveImage.
            var binding = new Binding("DataContext.SelectedCorrection.ActiveImage") { Source = this };
            SetBinding(ActiveImageProperty, binding);
        }

        public bool IsPaperChart
        {
            get { return _isPaperChart; }
            set { _isPaperChart = value; }
        }

        public BitmapSource ActiveImage
        {
            get { return (BitmapSource)GetValue(ActiveImageProperty); }
            set { SetValue(ActiveImageProperty, value); }
        }

        /// <summary>
        /// A left click opens the button's context menu directly below the button, instead of
        /// waiting for a right click.
        /// </summary>
        private void Print_Button_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null)
            {
                return;
            }

            button.ContextMenu.IsEnabled = true;
            button.ContextMenu.PlacementTarget = button;
            button.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            button.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// A correction selected in the tree is shown with its pages; a product clears the selection.
        /// </summary>
        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            (DataContext as MultiplePaperProductCorrectionsViewModel)?.ItemSelectedCommand.Execute(e.NewValue);
        }

        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the header drag the whole window while the left button is held down.
            DragMove();
        }

        private void OnCloseButtonClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a dialog opened with ShowDialog, and ShowDialog then
            // returns true.
            DialogResult = true;
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (CorrectionImage.Source == null)
                {
                    _isPanning = false;
                    return;
                }

                var coordinates = e.GetPosition(CorrectionImageHolder);
                // Both corners are mapped through the current RenderTransform, so the hit test
                // uses the zoomed and shifted rectangle, not the image's layout slot.
                var topLeftCorner = CorrectionImage.TransformToVisual(CorrectionImageHolder).Transform(new Point(0, 0));
                var bottomRightCorner = CorrectionImage.TransformToVisual(CorrectionImageHolder).Transform(new Point(CorrectionImage.ActualWidth, CorrectionImage.ActualHeight));

                if (topLeftCorner.X <= coordinates.X && coordinates.X <= bottomRightCorner.X &&
                    topLeftCorner.Y <= coordinates.Y && coordinates.Y <= bottomRightCorner.Y)
                {
                    _isPanning = true;
                    _previousMouseCoordinates = e.GetPosition(CorrectionImageHolder);
                }
            }
            // The layout properties of the page could be not updated in case when the mouse button was clicked
            // immediately when the dialog opens. In this case some operations (like transformation) could raise the exception.
            catch
            {
            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _isPanning = false;
        }

        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // The event is marked handled up front so the wheel does not also reach parent
                // controls; the outer catch sets it back to false.
                e.Handled = true;

                // Only BitmapImage sources can be zoomed; other bitmap types leave the wheel
                // without effect.
                var source = CorrectionImage.Source as BitmapImage;
                if (source == null || CorrectionImage.RenderTransform == null)
                {
                    return;
                }

                var group = CorrectionImage.RenderTransform as TransformGroup;
                if (group == null || group.Children.Count != 2 ||
                    !(group.Children[0] is ScaleTransform) ||
                    !(group.Children[1] is TranslateTransform))
                {
                    group = new TransformGroup();
                    group.Children.Add(new ScaleTransform());
                    group.Children.Add(new TranslateTransform());
                }

                var leftMouseCoordinates = e.GetPosition(CorrectionImageHolder);
                var leftTopChartCorner = CorrectionImage.TransformToVisual(CorrectionImageHolder).Transform(new Point(0, 0));
                var rightBottomChartCorner = CorrectionImage.TransformToVisual(CorrectionImageHolder).Transform(new Point(CorrectionImage.ActualWidth, CorrectionImage.ActualHeight));

                if (leftTopChartCorner.X <= leftMouseCoordinates.X && leftMouseCoordinates.X <= rightBottomChartCorner.X &&
                    leftTopChartCorner.Y <= leftMouseCoordinates.Y && leftMouseCoordinates.Y <= rightBottomChartCorner.Y)
                {
                    var scale = ((ScaleTransform)group.Children[0]).ScaleX;
                    // This is the ratio that fits the image's pixels into the holder. For example,
                    // a 800x600 holder and a 1600x1600 image give min(0.5, 0.375) = 0.375, so
                    // minScale = min(0.1875, 0.25) = 0.1875.
                    var delta = Math.Min(CorrectionImageHolder.ActualWidth/source.PixelWidth, CorrectionImageHolder.ActualHeight/source.PixelHeight);
                    var maxScale = 3.0;
                    var minScale = Math.Min(delta/2, 0.25);

                    // Each wheel step doubles or halves the scale, and a Delta of zero counts as
                    // zooming in.
                    var newScale = 0 <= e.Delta ? scale*2 : scale/2;
                    // A step that would leave the range is dropped, not clamped; at scale 2.0 a
                    // zoom-in to 4.0 does nothing.
                    if (newScale < minScale || maxScale < newScale)
                    {
                        return;
                    }

                    // The cursor's offset from the image's corner grows by newScale/scale, and the
                    // translation is moved back by that growth so the point under the cursor stays
                    // put. With an offset of (100, 40) and a scale going from 1 to 2, newPoint is
                    // (200, 80) and the translation shifts by (-100, -40).
                    var cursorPosition = new Point(leftMouseCoordinates.X - leftTopChartCorner.X, leftMouseCoordinates.Y - leftTopChartCorner.Y);
                    var newPoint = new Point(cursorPosition.X*newScale/scale, cursorPosition.Y*newScale/scale);
                    ((TranslateTransform)group.Children[1]).X += cursorPosition.X - newPoint.X;
                    ((TranslateTransform)group.Children[1]).Y += cursorPosition.Y - newPoint.Y;
                    // If assigning the new scale throws, both axes go back to the previous scale.
                    try
                    {
                        // Reset ScaleTransform correctly when image is too big
                        ((ScaleTransform)group.Children[0]).ScaleX = newScale;
                        ((ScaleTransform)group.Children[0]).ScaleY = newScale;
                    }
                    catch (Exception)
                    {
                        ((ScaleTransform)group.Children[0]).ScaleX = scale;
                        ((ScaleTransform)group.Children[0]).ScaleY = scale;
                    }
                }
            }
            catch
            {
                e.Handled = false;
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!_isPanning || CorrectionImage.Source == null)
            {
                return;
            }

            var mouseCoordinates = e.GetPosition(CorrectionImageHolder);

            // The squared distance is compared with 25, so moves shorter than 5 units are ignored.
            if (Math.Pow(mouseCoordinates.X - _previousMouseCoordinates.X, 2) + Math.Pow(mouseCoordinates.Y - _previousMouseCoordinates.Y, 2) < 25)
            {
                return;
            }

            var group = CorrectionImage.RenderTransform as TransformGroup;
            if (group == null || group.Children.Count != 2 ||
                !(group.Children[0] is ScaleTransform) ||
                !(group.Children[1] is TranslateTransform))
            {
                group = new TransformGroup();
                group.Children.Add(new ScaleTransform());
                group.Children.Add(new TranslateTransform());
            }

            ((TranslateTransform)group.Children[1]).X += mouseCoordinates.X - _previousMouseCoordinates.X;
            ((TranslateTransform)group.Children[1]).Y += mouseCoordinates.Y - _previousMouseCoordinates.Y;

            // The group is assigned back so that a freshly built one takes effect.
            CorrectionImage.RenderTransform = group;

            _previousMouseCoordinates = mouseCoordinates;
        }

        private static void OnActiveImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = (MultiplePaperProductCorrectionsApplyingDialog)d;
            var source = e.NewValue as BitmapSource;
            // A null image leaves the current transform as it is.
            if (source == null)
            {
                return;
            }

            // Calculate corect scale to fit bitmap image to control
            var dpiCoefficient = source.DpiX/96.0;
            var scaleX = dpiCoefficient*window.CorrectionImageHolder.ActualWidth/source.PixelWidth;
            var scaleY = dpiCoefficient*window.CorrectionImageHolder.ActualHeight/source.PixelHeight;
            // The smaller ratio keeps the whole image visible, and the translations split the
            // leftover space evenly on both sides.
            var scale = Math.Min(scaleX, scaleY);
            var translateX = (window.CorrectionImageHolder.ActualWidth - source.PixelWidth/dpiCoefficient*scale)/2;
            var translateY = (window.CorrectionImageHolder.ActualHeight - source.PixelHeight/dpiCoefficient*scale)/2;
            try
            {
                // The scale is added first and the translate second, the order that the wheel and
                // drag handlers cast the children to.
                var initTS = new TransformGroup();
                initTS.Children.Add(new ScaleTransform(scale, scale));
                initTS.Children.Add(new TranslateTransform(translateX, translateY));

                // Reset ScaleTransform correctly when image is too big
                window.CorrectionImage.RenderTransform = initTS;
            }
            catch (Exception)
            {
            }
        }
    }
}
