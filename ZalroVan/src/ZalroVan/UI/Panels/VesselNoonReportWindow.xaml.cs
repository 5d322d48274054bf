/*
 * Shows a vessel's noon reports as rows, newest first, and writes the byte array it was given to
 * an .xlsx file the user picks. The constructor copies and sorts the report items, builds one
 * header DataTemplate in code with CreateDataTemplate, and wraps each item in a TreeViewItem that
 * uses it. The template's arrow cells bind back to this window's ArrowUp and ArrowFontFamily, so
 * both are set in the constructor before any row is drawn. Once the window is loaded, OnLoaded
 * ties the tree's horizontal scrolling to the margin of the view model's field-names grid, so the
 * column titles move with the rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;
using ZalroVan.UI.Converters;
using Binding = System.Windows.Data.Binding;
using BindingOperations = System.Windows.Data.BindingOperations;
using Convert = System.Convert;
using RelativeSource = System.Windows.Data.RelativeSource;
using RelativeSourceMode = System.Windows.Data.RelativeSourceMode;
using Timer = System.Timers.Timer;

namespace ZalroVan.UI.Panels
{
    public partial class VesselNoonReportWindow : Window
    {
        /// <summary>
        /// Written unchanged by OnSaveToFileButtonClick; nothing in this window reads or alters the
        /// bytes.
        /// </summary>
        private readonly byte[] _binaryData;

        /// <summary>
        /// data.ReportItems must be non-null, since the List constructor below throws on null.
        /// SpeedRangeItems and AdditionalFields may be null.
        /// </summary>
        public VesselNoonReportWindow(string periodString, string vesselName, byte[] binaryData,
            NoonReportDataViewModel data)
        {
            InitializeComponent();
            VesselNameTextBlock.Text = vesselName;
            // Appends the period to the title set in XAML: a title T and a period P give "T (P)".
            Title = Title + " (" + periodString + ")";
            _binaryData = binaryData;
            // A single collection is shared by every item, so all rows see the same speed ranges.
            var speedRanges = data.SpeedRangeItems != null
                ? new ObservableCollection<SpeedRangeItemViewModel>(data.SpeedRangeItems)
                : new ObservableCollection<SpeedRangeItemViewModel>();
            // Sorting this copy leaves the order of the caller's list unchanged.
            var items = new List<NoonReportItemViewModel>(data.ReportItems);
            // Skipped when the data has no speed ranges, so SetSpeedRangeItems is never handed the
            // empty fallback collection.
            if (data.SpeedRangeItems != null)
            {
                        items.ForEach(i => i.SetSpeedRangeItems(speedRanges));        
            }

            // Sorts in descending order of Date: the comparer returns 1 when i1 is earlier, so for
            // dates D1 < D2 the row for D2 comes first. Equal dates compare as 0, and List.Sort is
            // not stable, so their order is not fixed.
            items.Sort((i1, i2) =>
                i1.Date < i2.Date
                    ? 1
                    : (i2.Date < i1.Date ? -1 : 0)); 
            // One template serves every row, so all rows share the same column layout, including
            // the extra-field columns.
            var template = CreateDataTemplate(data.AdditionalFields);
            var treeViews = new List<TreeViewItem>(items.Count);
            foreach (var item in items)
            {
                // Each item becomes a header with no child nodes, so the tree acts as a flat list.
                treeViews.Add(new TreeViewItem { Header = item, HeaderTemplate = template });
            }
            DataTreeView.ItemsSource = treeViews;
            // Caps are taken from the main window's size at this moment and do not follow its
            // later resizing; a 1600x900 main window gives caps of 1120x810.
            if (Application.Current.MainWindow != null)
            {
                MaxWidth = Application.Current.MainWindow.ActualWidth*0.7;
                MaxHeight = Application.Current.MainWindow.ActualHeight*0.9;
            }
            // The two glyph codes go with different symbol fonts: the first when Wingdings 3 is
            // installed, the second with plain Wingdings as the fallback.
            var wingFonts = Fonts.SystemFontFamilies.FirstOrDefault(f => f.Source == "Wingdings 3");
            ArrowUp = wingFonts != null ? "\u0093" : "\u00e1";
            ArrowFontFamily = wingFonts ?? new FontFamily("Wingdings");
            // Deferred to Loaded because the TreeView's inner visual tree does not exist until its
            // template has been applied.
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Walks the TreeView's template down child index 0 three times, expecting a Grid, then any
        /// element, then a ScrollViewer. If any step finds a different shape the walk yields null
        /// and no scroll sync is set up. The DataContext must be a VesselNoonReportViewModel, or
        /// the cast throws.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var window = (VesselNoonReportWindow) sender;
            var frozenGrid = ((VesselNoonReportViewModel) window.DataContext).FieldNamesGrid;
            var obj = (TreeView) window.FindName("DataTreeView");
            var grid = obj != null ? VisualTreeHelper.GetChild(obj, 0) as Grid : null;
            var b = grid != null ? VisualTreeHelper.GetChild(grid, 0) : null;
            var scr = b != null ? VisualTreeHelper.GetChild(b, 0) as ScrollViewer : null;
            if (scr != null)
            {
                scr.ScrollChanged += (s, e) =>
                {
                    // Scrolls that are only vertical report a horizontal change of 0 and are
                    // ignored.
                    if (Math.Abs(e.HorizontalChange) > 0.0005)
                    {
                        // Subtracting the change moves the grid against the scroll: scrolling
                        // right by 40 from a left margin of 0 gives -40, so the titles shift left
                        // as far as the rows do. The top, right and bottom margins are reset to 0.
                        var left = frozenGrid.Margin.Left - e.HorizontalChange;
                        frozenGrid.Margin = new Thickness(left, 0, 0, 0);
                    }
                };
            }

        }

        /// <summary>
        /// Builds the row template: a Grid with 17 fixed columns filled in order, then one column
        /// per additional field. Each cell's column comes from the running gridColumn counter, so
        /// adding, removing or moving a fixed cell also needs a matching change to the widths list.
        /// </summary>
        private DataTemplate CreateDataTemplate(IList<AdditionalFieldViewModel> additionalFields)
        {
            var dataTemplate = new DataTemplate();
         
            var gridPanel = new FrameworkElementFactory(typeof (Grid));
            dataTemplate.VisualTree = gridPanel;
            // One width per fixed column, in fill order: Date, Latitude, Longitude, heading arrow,
            // distance, Min, Max, Average and Reported speed, wind, waves, swell, then the five
            // engine values. Min and Max get width 0, so their cells take no space.
            var widths = new List<int> { 100, 100, 100, 80, 80, 0, 0, 80, 80, 80, 80, 80, 80, 90, 90, 90, 90 };
            foreach (var w in widths)
            {
                var colDefiniton = new FrameworkElementFactory(
                    typeof (ColumnDefinition));
                colDefiniton.SetValue(ColumnDefinition.WidthProperty, new GridLength(w));
                gridPanel.AppendChild(colDefiniton);
            }

            // The Date cell sets no Grid.Column, so it sits in column 0, and the counter below
            // starts at 1.
            var textBinding = new FrameworkElementFactory(typeof (TextBlock));
            textBinding.SetBinding(TextBlock.TextProperty,
                new Binding("Date") { Converter = new DateTimeConverter(), ConverterParameter = "DateOnly" });
            textBinding.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            textBinding.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            textBinding.SetValue(MarginProperty, new Thickness(8, 3, 3, 3));
            gridPanel.AppendChild(textBinding);

            var gridColumn = 1;
            var textLatitude = new FrameworkElementFactory(typeof(TextBlock));
            textLatitude.SetBinding(TextBlock.TextProperty,
                new Binding("Latitude") { Converter = new LatitudeConverter() });
            textLatitude.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            textLatitude.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            textLatitude.SetValue(Grid.ColumnProperty, gridColumn++);
            gridPanel.AppendChild(textLatitude);

            var textLongitude = new FrameworkElementFactory(typeof(TextBlock));
            textLongitude.SetBinding(TextBlock.TextProperty,
                new Binding("Longitude") { Converter = new LongitudeConverter() });
            textLongitude.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            textLongitude.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            textLongitude.SetValue(Grid.ColumnProperty, gridColumn++);
            gridPanel.AppendChild(textLongitude);
           
            // Heading arrow: the up glyph, rotated about its centre by HeadingNotNull degrees.
            // RotateTransform turns clockwise, so 90 points right. The glyph and font come from
            // the window's properties through FindAncestor.
            var arrowBlock = new FrameworkElementFactory(typeof(TextBlock));
            arrowBlock.SetBinding(TextBlock.TextProperty,
                new Binding("ArrowUp")
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(VesselNoonReportWindow), 1)
                });
            arrowBlock.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            arrowBlock.SetBinding(FontFamilyProperty,
                new Binding("ArrowFontFamily")
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(VesselNoonReportWindow), 1)
                });
            arrowBlock.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Center);
            arrowBlock.SetValue(TextBlock.FontSizeProperty, 20D);
            arrowBlock.SetValue(RenderTransformOriginProperty, new Point(0.5, 0.5));
            // HeadingVisibility lets the item hide the arrow.
            arrowBlock.SetBinding(VisibilityProperty, new Binding("HeadingVisibility"));
            var headingBinding = new Binding("HeadingNotNull");
            var headingTransform = new RotateTransform();
            BindingOperations.SetBinding(headingTransform, RotateTransform.AngleProperty, headingBinding);
            arrowBlock.SetValue(RenderTransformProperty, headingTransform);
            arrowBlock.SetValue(Grid.ColumnProperty, gridColumn++);
            gridPanel.AppendChild(arrowBlock);

            var textBlock = new FrameworkElementFactory(typeof(TextBlock));
            textBlock.SetBinding(TextBlock.TextProperty, new Binding("DistanceString"));
            textBlock.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            textBlock.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            textBlock.SetValue(Grid.ColumnProperty, gridColumn++);
            gridPanel.AppendChild(textBlock);

            // Each name becomes a binding prefix, so "Average" binds AverageSpeedString and
            // AverageSpeedBrush. These cells fill columns 5 to 8.
            var speedRanges = new List<string>
            {
                "Min",
                "Max",
                "Average",
                "Reported"
            };
            foreach (var speed in speedRanges)
            {
                var grid = new FrameworkElementFactory(typeof(Grid));
                grid.SetValue(VerticalAlignmentProperty, VerticalAlignment.Stretch);
                grid.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Stretch);


                var minSpeedBlock = new FrameworkElementFactory(typeof(TextBlock));
                minSpeedBlock.SetBinding(TextBlock.TextProperty, new Binding(speed + "SpeedString"));
                minSpeedBlock.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                minSpeedBlock.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
                minSpeedBlock.SetValue(MarginProperty, new Thickness(5, 3, 5, 3));
                grid.AppendChild(minSpeedBlock);
                // A border with only a 2-pixel bottom edge, placed in the same cell as the text,
                // draws an underline in the item's speed brush.
                var gridRangeBlock = new FrameworkElementFactory(typeof(Border));
                gridRangeBlock.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
                gridRangeBlock.SetValue(BorderThicknessProperty, new Thickness(0, 0, 0, 2));
                gridRangeBlock.SetBinding(BorderBrushProperty, new Binding(speed + "SpeedBrush"));
                grid.AppendChild(gridRangeBlock);
                grid.SetValue(Grid.ColumnProperty, gridColumn);
                gridPanel.AppendChild(grid);
                gridColumn++;
            }
            // Read as three value-and-direction pairs, one column each (9 to 11).
            var params4 = new[]
            {
                "WindSpeed",
                "WindDirection",
                "WavesHeight",
                "WavesDirection",
                "SwellWavesHeight",
                "SwellWavesDirection"
            };

            // Steps by two, so i is 0, 2 and 4. With i = 2 the cell binds WavesHeightString, shows
            // the comma by WavesDirectionCommaVisibility and the arrow by
            // WavesDirectionVisibility, and rotates the arrow by WavesDirectionNotNull. The array
            // length must stay even, or params4[i + 1] runs past the end.
            for (var i = 0; i < params4.Length; i += 2)
            {
                var stackPanel = new FrameworkElementFactory(typeof(StackPanel));
                stackPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
                stackPanel.SetValue(MarginProperty, new Thickness(5, 0, 5, 0));
                stackPanel.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                stackPanel.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
                var speedBlock = new FrameworkElementFactory(typeof (TextBlock));
                speedBlock.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                speedBlock.SetBinding(TextBlock.TextProperty, new Binding(params4[i] + "String"));
                stackPanel.AppendChild(speedBlock);
                var commaBlock = new FrameworkElementFactory(typeof(TextBlock));
                commaBlock.SetValue(TextBlock.TextProperty, ", ");
                commaBlock.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                commaBlock.SetBinding(VisibilityProperty,
                    new Binding(params4[i + 1] + "CommaVisibility"));
                stackPanel.AppendChild(commaBlock);
                var arrowPanel = new FrameworkElementFactory(typeof(TextBlock));
                arrowPanel.SetBinding(TextBlock.TextProperty,
                    new Binding("ArrowUp")
                    {
                        RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof (VesselNoonReportWindow), 1)
                    });
                arrowPanel.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                arrowPanel.SetBinding(FontFamilyProperty,
                    new Binding("ArrowFontFamily")
                    {
                        RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(VesselNoonReportWindow), 1)
                    });
                arrowPanel.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Center);
                arrowPanel.SetValue(TextBlock.FontSizeProperty, 20D);
                arrowPanel.SetValue(RenderTransformOriginProperty, new Point(0.5, 0.5));
                arrowPanel.SetBinding(VisibilityProperty, new Binding(params4[i + 1] + "Visibility"));
                var angleBinding = new Binding(params4[i + 1] + "NotNull");
                var rotateTransform = new RotateTransform();
                BindingOperations.SetBinding(rotateTransform, RotateTransform.AngleProperty, angleBinding);
                arrowPanel.SetValue(RenderTransformProperty, rotateTransform);
                stackPanel.AppendChild(arrowPanel);
                stackPanel.SetValue(Grid.ColumnProperty, gridColumn);
                gridPanel.AppendChild(stackPanel);
                gridColumn++;
            }

            // Full property names, bound as they stand, in columns 12 to 16.
            var meParams = new[]
            {
                "MeRpmString",
                "MeFoConsumptionString",
                "MeLsfoConsumptionString",
                "AeFoConsumptionString",
                "HoursInOpenSeaPassageString"
            };
            foreach (var meParam in meParams)
            {
                var stackPanel = new FrameworkElementFactory(typeof(TextBlock));
              
                stackPanel.SetBinding(TextBlock.TextProperty, new Binding(meParam));
                stackPanel.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                stackPanel.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
                stackPanel.SetValue(Grid.ColumnProperty, gridColumn);
                gridPanel.AppendChild(stackPanel);
                gridColumn++;
            }

            if (additionalFields == null || additionalFields.Count <= 0) return dataTemplate;

            // Extra fields go in right after the fixed columns. Column definitions added here
            // follow the 17 fixed ones, so they hold indexes 17 and up, and each extra cell takes
            // the column whose width was added for it.
            gridColumn = widths.Count;
            // Ordered by Id, with a null Id sorting as 0. TypeName must be non-null, or Equals
            // throws.
            foreach (var field in additionalFields.OrderBy(x=>x.Id.GetValueOrDefault()))
            {
                var colDefinition = new FrameworkElementFactory(
                    typeof(ColumnDefinition));
                // A string field with MaxLength 50 gets 160; one with MaxLength 30 or none gets
                // 80, and so does any non-string field.
                var w = field.TypeName.Equals("string") && field.MaxLength.GetValueOrDefault() > 30 ? 160 : 80;
                colDefinition.SetValue(ColumnDefinition.WidthProperty, new GridLength(w));
                gridPanel.AppendChild(colDefinition);
                var addTextBlock = new FrameworkElementFactory(typeof(TextBlock));
                addTextBlock.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
                // Every extra cell binds the same AdditionalInfo; only the converter parameter,
                // the field's Id, tells the cells apart.
                addTextBlock.SetBinding(TextBlock.TextProperty,
                    new Binding("AdditionalInfo")
                    {
                        Converter = new PeekFromDictionaryConverter(),
                        ConverterParameter = field.Id
                    });
                addTextBlock.SetValue(TextBlock.TextAlignmentProperty, TextAlignment.Center);

                addTextBlock.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
                addTextBlock.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
                addTextBlock.SetValue(Grid.ColumnProperty, gridColumn);
                gridPanel.AppendChild(addTextBlock);
                gridColumn++;
            }
            return dataTemplate;
        }



        /// <summary>
        /// Read by the FindAncestor bindings in the template. Neither property raises a change
        /// notice, so both are set in the constructor before any row is built.
        /// </summary>
        public FontFamily ArrowFontFamily { get; }
        public string ArrowUp { get; }

        /// <summary>
        /// Writes the stored bytes unchanged to the chosen file. Any exception, whether from
        /// opening the file, writing, or a null byte array, shows the error box instead of the
        /// success box.
        /// </summary>
        private void OnSaveToFileButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
               
                var dialog = new SaveFileDialog()
                {
                    DefaultExt = ".xlsx",
                    Filter = ".xlsx Files (*.xlsx)|*.xlsx"
                };
                // ShowDialog returns bool?, and only an explicit true continues, so cancelling
                // does nothing.
                if (dialog.ShowDialog() == true)
                {
                    // The stream is closed before the success message appears, so the file is
                    // complete by then.
                    using (var stream = dialog.OpenFile())
                    {
                        stream.Write(_binaryData, 0, _binaryData.Length);
                    }
                    MessageBoxEx.ShowDialog("Report has been successfully saved", "Succeeded", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.None);
                }
            }
            catch
            {
                MessageBoxEx.ShowDialog("Cannot save report to file", "Error", MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error);
            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window; WPF allows this only when the window was
            // opened with ShowDialog.
            DialogResult = false;
        }

        private void OnHeaderMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Lets the user drag the window by its header. DragMove needs the left button held
            // down, which the left-button-down event ensures.
            DragMove();
        }
    }
}
