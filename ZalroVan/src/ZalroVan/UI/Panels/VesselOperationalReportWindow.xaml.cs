/*
 * Builds a dialog of per-period speed-range statistics for one vessel and lets the user save the
 * report bytes passed in to a file. The constructor adds two fixed columns and one column per
 * speed range, each with a cell template parsed from a XAML string at runtime. It then turns each
 * statistics entry into a StatisticsElement row whose arrays are indexed by range column. Saving
 * writes the stored bytes unchanged to a file the user picks, defaulting to .xlsx; the save button
 * is hidden when there are no bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml;
using Microsoft.Win32;
using ZalroVan.BL;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI.Controls;

namespace ZalroVan.UI.Panels
{
    /// <summary>
    /// Interaction logic for VesselOperationalReportWindow.xaml
    /// </summary>
    public partial class VesselOperationalReportWindow : Window
    {
        /// <summary>
        /// Row model for the grid; element i of RangeText and RangeBrush feeds the column built for
        /// range i.
        /// </summary>
        public class StatisticsElement
        {
            public DateTime Date { get; set; }
            public string Month { get; set; }
            public string TotalDistanceString { get; set; }
            public string[] RangeText { get; set; }
            public Brush[] RangeBrush { get; set; }
        }

        /// <summary>
        /// Written as-is by the save handler; when it is null or empty the save button is hidden.
        /// </summary>
        private readonly byte[] _binaryData;

        public VesselOperationalReportWindow(
            string vesselName, 
            IEnumerable<RangeInfo> ranges, 
            IEnumerable<SpeedRangeStatisticsContainerViewModel> statistics,
            byte[] binaryData)
        {
            InitializeComponent();
            _binaryData = binaryData;

            if (_binaryData == null || _binaryData.Length == 0)
            {
                SaveToFileButton.Visibility = Visibility.Hidden;
            }

            VesselNameTextBlock.Text = vesselName;

            // Sorting uses Date, not the "MMM yyyy" text, so the Period column orders
            // chronologically rather than alphabetically.
            var monthColumn = new DataGridTemplateColumn()
            {
                Header = "Period",
                CellTemplate = CreateCellDataTemplates("Month"),
                SortMemberPath = "Date"
            };

            var distanceColumn = new DataGridTemplateColumn()
            {
                Header = "Total",
                CellTemplate = CreateCellDataTemplates("TotalDistanceString"),   
            };

            ReportDataGrid.Columns.Add(monthColumn);
            ReportDataGrid.Columns.Add(distanceColumn);

            var rangesList = ranges.ToList();

            // Each range runs from its own RangeStart up to the next range's RangeStart, and the
            // last one is open-ended: starts 0, 5, 10 give headers "0.0 - 5.0 kn", "5.0 - 10.0 kn"
            // and "> 10.0 kn".
            for (var i = 0; i < rangesList.Count; i++)
            {
                var rangeText = i < (rangesList.Count - 1)
                    ? string.Format("{0:0.0} - {1:0.0} kn", rangesList[i].RangeStart, rangesList[i + 1].RangeStart)
                    : string.Format("> {0:0.0} kn", rangesList[i].RangeStart);

                var column = new DataGridTemplateColumn()
                {
                    Header = rangeText,
                    CellTemplate = CreateCellDataTemplate(i)
                };

                ReportDataGrid.Columns.Add(column);
            }

            // One brush per range, and every row below shares this same array.
            var brushes = new Brush[rangesList.Count];
            for (var i = 0; i < rangesList.Count; i++)
            {
                brushes[i] = new SolidColorBrush(rangesList[i].RangeColor);
            }

            var reportList = new List<StatisticsElement>();

            foreach (var i in statistics)
            {
                // Entries without range statistics produce no row.
                if (i.RangesStatictics != null)
                {
                    var rangeText = new string[i.RangesStatictics.Count];
                    for (var j = 0; j < i.RangesStatictics.Count; j++)
                    {
                        // Each range cell shows the time share and distance for that range, for
                        // example "42.0% / 12.5nm".
                        rangeText[j] = string.Format("{0:0.0}% / {1:0.0}nm",
                            i.RangesStatictics[j].TimePercentage, 
                            i.RangesStatictics[j].DistanceNm);
                    }

                    // A null distance counts as zero, so distances 12.5, null and 3.0 give "15.5
                    // nm".
                    var totalDistance = i.RangesStatictics.Sum(speedRangeStatistics => speedRangeStatistics.DistanceNm.GetValueOrDefault());
                    reportList.Add(new StatisticsElement()
                    {
                        Date = i.StatisticsPeriodStart.GetValueOrDefault(),
                        Month = i.StatisticsPeriodStart.GetValueOrDefault().ToString("MMM yyyy"),
                        TotalDistanceString = string.Format("{0:0.0} nm", totalDistance),
                        RangeText = rangeText,
                        RangeBrush = brushes
                    });
                }
            }

            // Rows appear in the reverse of the order in which the statistics were supplied.
            reportList.Reverse();
            ReportDataGrid.ItemsSource = reportList;

            if (Application.Current.MainWindow != null)
            {
                // Caps the dialog at 95% of the main window's current size so it fits inside it.
                MaxWidth = Application.Current.MainWindow.ActualWidth*0.95;
                MaxHeight = Application.Current.MainWindow.ActualHeight*0.95;
            }
        }

        private void OnSaveToFileButtonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var saveDialog = new SaveFileDialog { DefaultExt = ".xlsx", Filter = ".xlsx Files (*.xlsx)|*.xlsx" };
                // ShowDialog returns a nullable bool, so only an explicit confirmation leads on to
                // writing; a cancel does nothing.
                if (saveDialog.ShowDialog() == true)
                {
                    using (var stream = saveDialog.OpenFile())
                    {
                        stream.Write(_binaryData, 0, _binaryData.Length);
                    }

                    MessageBoxEx.ShowDialog("Report has been successfully saved", "Succeeded",
                        MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.None, null, null);
                }
            }
            catch
            {
                MessageBoxEx.ShowDialog("Cannot save report to file", "Error",
                    MessageBoxEx.MessageBoxExButton.Ok, MessageBoxEx.IconType.Error, null, null);
            }
        }

        /// <summary>
        /// Builds a cell for range column index: the text bound to RangeText[index] above a 3-pixel
        /// bottom border in RangeBrush[index]. It is parsed from XAML because the binding paths
        /// depend on the index.
        /// </summary>
        private static DataTemplate CreateCellDataTemplate(int index)
        {
            var text = string.Format("RangeText[{0}]", index);
            var brush = string.Format("RangeBrush[{0}]", index);

            var xaml = @"<DataTemplate xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">
                    <Border BorderThickness=""0, 0, 0, 3"" BorderBrush=""{Binding " + brush + @"}"" CornerRadius=""3"">
                        <TextBlock Text=""{Binding " + text + @"}"" HorizontalAlignment=""Center"" VerticalAlignment=""Center"" Margin=""3""/>
                    </Border>
                </DataTemplate>";

            var stringReader = new StringReader(xaml);
            var xmlReader = XmlReader.Create(stringReader);

            return (DataTemplate)XamlReader.Load(xmlReader);
        }

        /// <summary>
        /// Builds a plain centred text cell bound to the given property path of StatisticsElement.
        /// </summary>
        private static DataTemplate CreateCellDataTemplates(string path)
        {
            var xaml = @"<DataTemplate xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"">                    
                        <TextBlock Text=""{Binding " + path + @"}"" HorizontalAlignment=""Center"" VerticalAlignment=""Center"" Margin=""3""/>                    
                </DataTemplate>";

            var stringReader = new StringReader(xaml);
            var xmlReader = XmlReader.Create(stringReader);

            return (DataTemplate)XamlReader.Load(xmlReader);
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog and reports false to the
            // caller.
            DialogResult = false;
        }

        private void OnHeaderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user drag the window by its header; DragMove needs the left button down,
            // which this handler guarantees.
            DragMove();
        }
    }
}
