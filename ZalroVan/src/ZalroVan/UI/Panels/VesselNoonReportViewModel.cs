/*
 * Builds the header row of a noon-report table as a WPF Grid, which views reach through
 * FieldNamesGrid. The constructor first adds the fixed columns, then one column per additional
 * field, then a bottom border that spans every column. _columnCount is the shared cursor: each
 * header TextBlock takes the next index. Column definitions and labels must therefore be added in
 * the same order, or a label lands over the wrong column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.UI.Panels
{
    public class VesselNoonReportViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// MaxHeight limits the header row to 32 units, and the longer labels below are split into
        /// two lines with \n.
        /// </summary>
        private Grid _fieldNamesGrid = new Grid {MaxHeight = 32};


        public Grid FieldNamesGrid
        {
            get
            {
                return _fieldNamesGrid;
            }
            set
            {
                if (_fieldNamesGrid != value)
                {
                    _fieldNamesGrid = value;
                    // The notification is raised only when a different Grid instance is assigned,
                    // so bound views re-read the header only on a real change.
                    RaisePropertyChanged("FieldNamesGrid");
                }
            }
        }

        public VesselNoonReportViewModel(IList<AdditionalFieldViewModel> additionalFields)
        {
            CreateFieldsNames();
            if (additionalFields != null && additionalFields.Count > 0)
            {
                CreateAdditionalFieldsNames(additionalFields);
            }
            //Horizontal underline at the bottom
            Border underline = new Border()
            {
                BorderBrush = Brushes.LightGray,
                BorderThickness = new Thickness(0,0,0,1),
                Margin = new Thickness(-35,0,0,0)
            };
            Grid.SetColumn(underline, 0);
            Grid.SetColumnSpan(underline, _columnCount);
            FieldNamesGrid.Children.Add(underline);
        }


        /// <summary>
        /// This is the next free column index. Field initializers run before the constructor body,
        /// so it starts at 0. It is 17 after CreateFieldsNames, and each additional field adds one.
        /// </summary>
        private int _columnCount = 0;

        private void CreateFieldsNames()
        {
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(100) }); //Date
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(100) }); //Latitude
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(100) }); //Longitude
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(80) }); //Heading
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(80) }); //Distance

            // Min and max speed get zero width, so their labels exist and keep the later indexes
            // aligned but take up no space.
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0) }); //MinSpeed
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0) }); //MaxSpeed

            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(80) }); //AVGSpeed
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(80) }); //ReportedSpeed

            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(80) }); //Wind
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(80) }); //Waves
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(80) }); //Swell Waves

            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(80) }); //RPM
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(90) }); //MEFuelConsumption
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(90) }); //MELSFOConsumption
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(90) }); //AEFuelConsumption
            FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(90) }); //InOpenSea

            // Labels follow the same order as the definitions above, so the post-increment hands
            // out indexes 0 through 16. Only Date gets a 10-unit left inset.
            CreateTextBlock("Date", _columnCount++, new Thickness(10,0,0,0));
            CreateTextBlock("Latitude", _columnCount++);
            CreateTextBlock("Longitude", _columnCount++);
            CreateTextBlock("Heading", _columnCount++);
            CreateTextBlock("Distance", _columnCount++);

            CreateTextBlock("Min Speed", _columnCount++);
            CreateTextBlock("Max Speed", _columnCount++);

            CreateTextBlock("Avg. Speed", _columnCount++);
            CreateTextBlock("Reported\n  Speed", _columnCount++);
           
            CreateTextBlock("Wind", _columnCount++);
            CreateTextBlock("Waves", _columnCount++);
            CreateTextBlock("Swell Waves", _columnCount++);

            CreateTextBlock("M/E RPM", _columnCount++);
            CreateTextBlock("    M/E FO\nConsumption", _columnCount++);
            CreateTextBlock("   M/E LSFO\nConsumption", _columnCount++);
            CreateTextBlock("    A/E FO\nConsumption", _columnCount++);
            CreateTextBlock("    In Open\nSea Passage", _columnCount++);
        }

        /// <summary>
        /// Adds a bold, centered, wrapping label to the given column. When no margin is passed it
        /// is a zero Thickness.
        /// </summary>
        private void CreateTextBlock(string name, int column, Thickness margin = default(Thickness))
        {
            TextBlock result = new TextBlock()
            {
                Text = name,
                HorizontalAlignment = HorizontalAlignment.Center,
                FontWeight = FontWeights.Bold,
                Margin = margin,
                TextWrapping = TextWrapping.Wrap,
            };
            Grid.SetColumn(result, column);
            FieldNamesGrid.Children.Add(result);
        }

        private void CreateAdditionalFieldsNames(IList<AdditionalFieldViewModel> additionalFields)
        {
            // Fields are ordered by Id, with a null Id treated as 0. OrderBy is stable, so fields
            // with equal Ids keep their input order.
            foreach (var field in additionalFields.OrderBy(x => x.Id ?? 0))
            {
                double width;
                // Long text fields get a double-width column. A string field with MaxLength 50
                // gets 160, while one with MaxLength 30, or any non-string field, gets 80.
                if (field.TypeName.Equals("string") && field.MaxLength > 30)
                    width = 160;
                else
                    width = 80;

                // The definition and its label are added back to back, so the index taken from
                // _columnCount matches the column just added.
                FieldNamesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(width) }); //Additional Field
                CreateTextBlock(field.Name, _columnCount++);
            }
        }

        protected virtual void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
