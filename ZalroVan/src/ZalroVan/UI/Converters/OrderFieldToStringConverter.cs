/*
 * Builds a field label followed by a colon from a "Label;FieldName" converter parameter. It adds "
 * *" when the bound change set holds a change for that field name.
 */
#region

using System;
using System.Globalization;
using System.Windows.Data;
    using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

#endregion

namespace ZalroVan.UI.Converters
{
    internal class OrderFieldToStringConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var paramAsStr = parameter as string;
            // A non-string or empty parameter yields an empty string, as does one that does not
            // split into exactly two parts on ';'.
            if (parameter == null || paramAsStr == null) return string.Empty;
            var paramParts = !string.IsNullOrEmpty(paramAsStr) ? paramAsStr.Split(';') : null;

            if (paramParts == null || paramParts.Length != 2) return string.Empty;

            var wellOrderConstField = paramParts[0];
            var wellOrderMappedField = paramParts[1];

            var changesObj = value as OrderFieldsChangesViewModel;
            // With "Address;Addr", a recorded change for "Addr" gives "Address *:", and otherwise
            // the result is "Address:".
            if (changesObj != null && changesObj.Changes != null && changesObj.GetFieldChange(wellOrderMappedField) != null)
                wellOrderConstField += " *";

            return wellOrderConstField + ":";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
