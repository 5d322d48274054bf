/*
 * A user control that combines an inner check box, a text block and an image, and exposes
 * IsChecked, Text, ImageSource and ImageScale as dependency properties that the constructor binds
 * onto those elements. IsChecked is bound two-way, so a change made through the inner check box or
 * through the left-button-up handler lands in the same property. Each change of that property goes
 * through the property-changed callback, which raises CheckedStateChanged. ImageScale is passed
 * through ScaleToTransformConverter to become the image's render transform.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace ZalroVan.UI.Controls
{
    public partial class ComplexCheckBox : UserControl
    {
        #region Public Delegates

        public delegate void CheckedStateChangedEventHandler(object sender, EventArgs e);

        #endregion

        #region DependencyProperties

        /// <summary>
        /// The default is false, and null stands for the indeterminate state. The callback fires on
        /// changes to the value, so setting the same value again raises no event.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof (bool?), typeof (ComplexCheckBox),
                                        new PropertyMetadata(false, OnIsCheckedPropertyChanged));

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof (string), typeof (ComplexCheckBox), null);

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof (ImageSource), typeof (ComplexCheckBox), null);

        /// <summary>
        /// The default of 1 is passed to the converter like any other scale value.
        /// </summary>
        public static readonly DependencyProperty ImageScaleProperty =
            DependencyProperty.Register("ImageScale", typeof (double), typeof (ComplexCheckBox),
                                        new PropertyMetadata(1d));

        #endregion

        #region Public Events

        public event CheckedStateChangedEventHandler CheckedStateChanged;

        #endregion

        #region Constructors

        public ComplexCheckBox()
        {
            InitializeComponent();

            // Source = this points the binding at this control's own property rather than at the
            // DataContext. TwoWay lets toggling the inner check box write back into IsChecked.
            var isCheckedBinding = new Binding("IsChecked")
                                       {
                                           Source = this,
                                           Mode = BindingMode.TwoWay
                                       };

            CheckBoxElement.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, isCheckedBinding);

            var textBinding = new Binding("Text")
                                  {
                                      Source = this
                                  };

            TextBlockElement.SetBinding(TextBlock.TextProperty, textBinding);

            var imageBinding = new Binding("ImageSource")
                                   {
                                       Source = this
                                   };

            ImageElement.SetBinding(Image.SourceProperty, imageBinding);

            var imageScaleBinding = new Binding("ImageScale")
                                        {
                                            Source = this,
                                            Converter = new ScaleToTransformConverter()
                                        };

            // The converter turns the double into the transform object that RenderTransform
            // expects.
            ImageElement.SetBinding(RenderTransformProperty, imageScaleBinding);
            // This applies the transform about the image's centre rather than its top-left corner.
            ImageElement.RenderTransformOrigin = new Point(0.5, 0.5);
        }

        #endregion

        #region Public Properties

        public bool? IsChecked
        {
            get { return (bool?) GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource) GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public double ImageScale
        {
            get { return (double) GetValue(ImageScaleProperty); }
            set { SetValue(ImageScaleProperty, value); }
        }

        #endregion

        #region Event Handlers

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var currentCheckedState = IsChecked;
                // Null or false become true, and true becomes false. For example, an indeterminate
                // (null) box becomes checked, and clicking it again makes it unchecked.
                IsChecked = !currentCheckedState.HasValue || !currentCheckedState.Value;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copying the delegate to a local first means that if the last subscriber leaves between
        /// the null check and the call, no null delegate gets invoked.
        /// </summary>
        protected virtual void RaiseCheckedStateChanged()
        {
            CheckedStateChangedEventHandler handler = CheckedStateChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private static void OnIsCheckedPropertyChanged(DependencyObject dependencyObject,
                                                       DependencyPropertyChangedEventArgs
                                                           dependencyPropertyChangedEventArgs)
        {
            try
            {
                // The cast holds because IsCheckedProperty is registered with ComplexCheckBox as
                // its owner type.
                var complexCheckBox = (ComplexCheckBox) dependencyObject;
                complexCheckBox.RaiseCheckedStateChanged();
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
