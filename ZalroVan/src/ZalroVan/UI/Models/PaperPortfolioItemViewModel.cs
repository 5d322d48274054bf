/*
 * Wraps one paper portfolio item from the back-end model, plus an optional catalog Product, and
 * exposes the display values a bound view reads: sort key, title, edition dates, correction text
 * and tooltip. The sort key, correction text and tooltip are built on first read and cached in
 * fields. ResetBindings clears the correction and tooltip caches and then raises PropertyChanged
 * for every readable public property, so bound views re-read all of them. The sort key is never
 * cleared, so it is computed once per instance.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ProductCatalog;

namespace ZalroVan.UI.Models
{
    class PaperPortfolioItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Source model; all item data comes from here and the reference is never replaced.
        /// </summary>
        readonly OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.PaperPortfolioItemModel _item;
        /// <summary>
        /// Selects the correction format: week and year for publications, correction number with
        /// type prefix and short year otherwise.
        /// </summary>
        readonly bool _isPublication;

        /// <summary>
        /// Lazily built caches; null means "not built yet", which is what ResetBindings restores
        /// for the first two.
        /// </summary>
        string _correctionString;
        string _tooltipString;
        string _nameForSorting;

        public event PropertyChangedEventHandler PropertyChanged;

        public PaperPortfolioItemViewModel( OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models.PaperPortfolioItemModel item, Product product, bool isPublication )
        {
            _item = item;
            ChartCatalogItem = product;
            _isPublication = isPublication;
        }

        public PaperPortfolioItemModel RawItem
        {
            get { return _item; }
        }

        public string Name
        {
            get { return _item.ProductId; }
        }

        /// <summary>
        /// Sort key in which the numeric part of the name is zero-padded to eight digits, so plain
        /// string ordering matches numeric order; for example parts "A", 42, "" give "A00000042",
        /// which sorts before "A00000100".
        /// </summary>
        public string NameForSorting
        {
            get
            {
                if ( _nameForSorting != null ) return _nameForSorting;

                string part1;
                string part3;
                int part2;
                PaperChartNamesComparer.GetPaperChartNameParts( Name, out part1, out part2, out part3 );
                _nameForSorting = part1 + part2.ToString( "D8" ) + part3;

                return _nameForSorting;
            }
        }

        public string Title
        {
            // Null rather than an empty string when there is no catalog product or its name is
            // blank or whitespace.
            get 
            { 
                if ( ChartCatalogItem != null && !string.IsNullOrWhiteSpace( ChartCatalogItem.Name ) )
                    return ChartCatalogItem.Name;
                else
                    return null;
            }
        }

        public DateTime? Edition
        {
            get { return _item.EditionDate; }
        }

        public DateTime? NewEditionDate
        {
            get { return _item.NewEditionDate; }
        }

        public bool IsHasNewEdition
        {
            get { return NewEditionDate != null; }
        }

        public bool IsUpToDate
        {
            // Only an explicit true counts as up to date; any other value reads as false.
            get { return _item.IsUpToDate == true; }
        }

        public int? LastAppliedCorrectionNumber
        {
            get { return _item.LastAppliedCorrectionNumber; }
        }

        public int? LastAppliedCorrectionWeek
        {
            get { return _item.LastAppliedCorrectionWeek; }
        }

        public int? LastAppliedCorrectionYear
        {
            get { return _item.LastAppliedCorrectionYear; }
        }

        public int? InitialCorrectionWeek
        {
            get { return _item.InitialCorrectionWeek; }
        }

        public int? InitialCorrectionYear
        {
            get { return _item.InitialCorrectionYear; }
        }

        public bool IsNotSynchronized
        {
            get { return _item.IsNotSynchronized; }
        }

        public string CorrectionString
        {
            // An empty result for missing data is returned without being cached, so it is
            // recomputed on every read until the data is present.
            get
            {
                if ( _correctionString != null )
                    return _correctionString;

                if ( !_isPublication )
                {
                    if ( LastAppliedCorrectionNumber == null || LastAppliedCorrectionYear == null )
                        return string.Empty;

                    // "(?)" stays as the prefix when there is no catalog product, no corrections
                    // list, or no correction matching both year and number.
                    var prefix = "(?)";

                    if ( ChartCatalogItem != null && ChartCatalogItem.Corrections != null )
                    {
                        // The match uses the raw stored number, so a negative (cancelled) number
                        // is compared as negative.
                        var correction = ChartCatalogItem.Corrections.FirstOrDefault( c => c.PublicationYear == _item.LastAppliedCorrectionYear.Value && c.NmNumber == _item.LastAppliedCorrectionNumber.Value );
                        if ( correction != null )
                        {
                            switch ( correction.Type )
                            {
                                case ProductItemCorrectionInfo.CorrectionType.Update:
                                    prefix = string.Empty;
                                    break;

                                case ProductItemCorrectionInfo.CorrectionType.Miscellanious:
                                    prefix = "(Misc)";
                                    break;

                                case ProductItemCorrectionInfo.CorrectionType.Preliminary:
                                    prefix = "(P)";
                                    break;

                                case ProductItemCorrectionInfo.CorrectionType.Temporary:
                                    prefix = "(T)";
                                    break;

                                case ProductItemCorrectionInfo.CorrectionType.TemporaryOrPreliminary:
                                    prefix = "(TorP)";
                                    break;
                            }
                        }
                    }

                    // A negative number marks a cancelled correction; the sign is dropped in the
                    // output and " (Canc.)" is appended to the prefix instead.
                    if ( LastAppliedCorrectionNumber < 0 )
                        prefix += " (Canc.)";

                    // Year is shown as two digits; for example number -5, year 2023 and a
                    // Temporary match give "5(T) (Canc.)/23", and number 12 with an Update match
                    // in 2024 gives "12/24".
                    _correctionString = string.Format( "{0}{1}/{2}", Math.Abs( LastAppliedCorrectionNumber.Value ), prefix, LastAppliedCorrectionYear.Value % 100 );
                }
                else
                {
                    if ( LastAppliedCorrectionWeek == null || LastAppliedCorrectionYear == null )
                        return string.Empty;

                    // Example: week 7 of 2024 gives "wk 7 / year 2024".
                    _correctionString = string.Format( "wk {0} / year {1}", Math.Abs( LastAppliedCorrectionWeek.Value ), LastAppliedCorrectionYear.Value );
                }

                return _correctionString;
            }
        }

        public string ToolTipString
        {
            get
            {
                if ( _tooltipString != null )
                    return _tooltipString;

                // Lines are joined with CRLF and appended in a fixed order: name, edition,
                // new-edition notice, title, scales, correction status.
                _tooltipString = "Name: " + _item.ProductId;

                // A missing edition date becomes DateTime.MinValue through GetValueOrDefault, so
                // both null and MinValue leave the edition line out.
                if ( DateTime.MinValue != _item.EditionDate.GetValueOrDefault() )
                    _tooltipString += "\r\nEdition: " + _item.EditionDate.GetValueOrDefault().ToString( "dd-MM-yyyy" );

                // A new edition date equal to today matches neither comparison, so no notice is
                // added on that day.
                if ( _item.NewEditionDate != null && _item.NewEditionDate < DateTime.Today )  _tooltipString += "\r\nNew edition is available!";
                if ( _item.NewEditionDate != null && _item.NewEditionDate > DateTime.Today )  _tooltipString += "\r\nNew edition to be available " + ( _item.NewEditionDate.Value.ToString( "dd-MMM-yyyy" ) );

                if ( ChartCatalogItem != null )
                {
                    if ( !string.IsNullOrWhiteSpace( ChartCatalogItem.Name ) )
                        _tooltipString += "\r\nTitle: " + ChartCatalogItem.Name;

                    // The first sub-product's scale seeds the aggregate and the rest are appended,
                    // for example "1:50000, 1:25000"; a missing scale prints as its default value.
                    // The single Scale line is used only when there are no sub-products.
                    if ( ChartCatalogItem.SubProducts != null && ChartCatalogItem.SubProducts.Any() )
                        _tooltipString += "\r\nScales: " + ChartCatalogItem.SubProducts.Skip(1).Aggregate( "1:" + ChartCatalogItem.SubProducts[0].Scale.GetValueOrDefault(), (current, item) => current + ", 1:" + item.Scale.GetValueOrDefault());
                    else if (ChartCatalogItem.Scale != null)
                        _tooltipString += "\r\nScale: 1:" + ChartCatalogItem.Scale;
                }

                // When the item is unsynchronized this message replaces the up-to-date status
                // entirely.
                _tooltipString += IsNotSynchronized
                    ? "\r\nCorrections Status: This item has not been synchronized with the server. Correction status is unavailable."
                    : "\r\nCorrections Status: " + (_item.IsUpToDate == true ? "There are no new corrections available" : "New not applied corrections are available");

                return _tooltipString;
            }
        }

        /// <summary>
        /// Only assigned in the constructor; may be null, and every reader checks for that.
        /// </summary>
        public Product ChartCatalogItem { get; private set; }

        public void ResetBindings()
        {
            _correctionString = null;
            _tooltipString = null;

            // Type.GetProperties returns public properties, and the filter keeps those with a
            // public getter, so every bound value, including RawItem and ChartCatalogItem, gets a
            // notification.
            PropertyInfo[] properties = GetType().GetProperties().Where( i => i.GetGetMethod() != null ).ToArray();
            foreach( PropertyInfo property in properties )
                RaisePropertyChanged( property.Name );
        }

        protected virtual void RaisePropertyChanged( string propertyName = null )
        {
            // Copying the delegate to a local keeps it non-null between the check and the call if
            // a handler unsubscribes in between.
            var handler = PropertyChanged;
            if ( handler != null ) handler( this, new PropertyChangedEventArgs( propertyName ) );
        }
    }
}
