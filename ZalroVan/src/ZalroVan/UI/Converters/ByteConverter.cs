/*
 * Formats a byte count as text for WPF bindings, choosing bytes, KB, MB or GB. Convert reads the
 * bound value as an int and parses an optional comma-separated parameter. GetMinDataSize turns
 * "min" entries into the smallest unit to show. A "ShowUnknown" entry makes a missing value show
 * "Unknown" rather than an empty string. Conversion is one-way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace ZalroVan.UI.Converters
{
    public class ByteConverter : IValueConverter
    {
        private const int BytesInKb = 1024;
        private const int BytesInMb = 1048576;
        private const int BytesInGb = 1073741824;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a boxed int, including null and a long, becomes null here and
            // counts as missing.
            var dataSize = value as int?;

            bool showUnknown = false;
            var minSize = DataSize.Bytes;

            if ((parameter != null) && (parameter is string))
            {
                var data = ((string)parameter).Split(',');
                minSize = GetMinDataSize(data);
                showUnknown = (data.FirstOrDefault(x => string.Compare(x, "ShowUnknown", StringComparison.OrdinalIgnoreCase) == 0) != null);
            }

            if (dataSize.HasValue)
            {
                // Units are tried from largest to smallest with strict comparisons, so exactly
                // 1024 prints "1024 bytes" and 3000 prints "3 KB" (2.93 rounded by the format). A
                // minimum unit forces that unit, so 500 with "minMb" gives "0.00 MB".
                if ((dataSize > BytesInGb) || (minSize == DataSize.GBytes))
                    return string.Format("{0:0.00} GB", dataSize.Value / ((double)BytesInGb));
                if ((dataSize > BytesInMb) || (minSize == DataSize.MBytes))
                    return string.Format("{0:0.00} MB", dataSize.Value / ((double)BytesInMb));
                if ((dataSize > BytesInKb) || (minSize == DataSize.KBytes))
                    return string.Format("{0:0} KB", dataSize.Value / ((double)BytesInKb));

                return string.Format("{0} bytes", dataSize);
            }

            if (!showUnknown)
                return string.Empty;

            return "Unknown";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private DataSize GetMinDataSize(string[] parameters)
        {
            var minSize = DataSize.Bytes;
            var sizeNamesDictionary = _dataSizeNamesDictionary;
            var minPrefixLength = _dataSizeMinPrefix.Length;
            // The "min" prefix is matched case-sensitively and entries are not trimmed, while the
            // unit suffix ignores case. If several entries match, the largest unit wins, which
            // relies on the declaration order of the DataSize enum.
            foreach (var parameter in parameters.Where(p => p.StartsWith(_dataSizeMinPrefix)))
            {
                var notPrefix = parameter.Substring(minPrefixLength);
                var minType = sizeNamesDictionary.FirstOrDefault(x => string.Compare(notPrefix, x.Item2, StringComparison.OrdinalIgnoreCase) == 0);
                if ((minType != null) && (minSize < minType.Item1))
                    minSize = minType.Item1;
            }
            return minSize;
        }

        private static readonly List<Tuple<DataSize, string>> _dataSizeNamesDictionary = new List<Tuple<DataSize, string>>
        {
            new Tuple<DataSize, string>(DataSize.Bytes, "bytes"),
            new Tuple<DataSize, string>(DataSize.KBytes, "Kb"),
            new Tuple<DataSize, string>(DataSize.MBytes, "Mb"),
            new Tuple<DataSize, string>(DataSize.GBytes, "Gb"),
        };

        private readonly string _dataSizeMinPrefix = "min";

        private enum DataSize
        {
            Bytes,
            KBytes,
            MBytes,
            GBytes
        }
    }
}
