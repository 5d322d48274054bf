/*
 * Models a catalog product identified by a composite Key made of group code, type code, product
 * code and an optional edition date, plus content such as name, scale, coverage, costs,
 * sub-products and corrections. Key gives case-insensitive equality and an ordering. For the
 * ordering, the product code is split once, at construction, into a text prefix, a numeric run and
 * a text suffix, so codes sort by number rather than by character. Product equality first requires
 * equal keys and then compares the settable public properties by reflection, using
 * ProductEqualityComparer for sub-products. Hashing uses only the key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ProductCatalog
{
    public class Product : FlagsContainer
    {
        /// <summary>
        /// Members number from 0 upward in declaration order, IsCancelled being 0 and IsPort 10;
        /// inserting or reordering members shifts the values of every member after it.
        /// </summary>
        public enum KnownFlags
        {
            IsCancelled = 0,
            CanBeOrdered,
            CanOrderMultiple,
            AvailableForPays,
            IsSubscription,
            IsDigital,
            IsPhysical,
            HasCorrections,
            IsTransit,
            IsRegional,
            IsPort,
        }

        /// <summary>
        /// Every property has a private setter and the code parts are derived in the constructor,
        /// so equality, hash and ordering do not change after the key is built.
        /// </summary>
        public class Key
        {
            /// <summary>
            /// Parsed pieces of ProductCode, read only by the ordering operators; they keep 0 and
            /// empty strings when the code is null or empty.
            /// </summary>
            private int _productCodeNumber;
            private string _productCodePrefix = string.Empty;
            private string _productCodeSuffix = string.Empty;

            public Key(string productGroupCode, string productTypeCode, string productCode, DateTime? editionDate)
            {
                ProductGroupCode = productGroupCode;
                ProductTypeCode = productTypeCode;
                ProductCode = productCode;
                // SpecifyKind only relabels the date as UTC; it does not shift the clock value.
                EditionDate = editionDate == null ? null : (DateTime?)DateTime.SpecifyKind(editionDate.Value, DateTimeKind.Utc);
                // Must run after ProductCode is assigned, since it parses that value.
                InitializeProductCodeParts();
            }


            public string ProductGroupCode { get; private set; }

            public string ProductTypeCode { get; private set; }

            public string ProductCode { get; private set; }

            public DateTime? EditionDate { get; private set; }

            /// <summary>
            /// The three codes must match ignoring case, and the edition dates must match, with two
            /// missing dates counting as equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                // obj is typed object here, so this is a reference check, not the Key operator.
                if (this == obj)
                    return true;

                var key = obj as Key;

                if (key == null)
                    return false;

                return string.Compare(ProductGroupCode, key.ProductGroupCode, StringComparison.OrdinalIgnoreCase) == 0
                    && string.Compare(ProductTypeCode, key.ProductTypeCode, StringComparison.OrdinalIgnoreCase) == 0
                    && string.Compare(ProductCode, key.ProductCode, StringComparison.OrdinalIgnoreCase) == 0
                    && EditionDate == key.EditionDate;
            }

            public override int GetHashCode()
            {
                // A null code or a missing edition date adds zero to the sum. The codes are hashed
                // ignoring case, as Equals compares them.
                return (ProductGroupCode == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(ProductGroupCode))
                     + (ProductTypeCode == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(ProductTypeCode))
                     + (ProductCode == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(ProductCode))
                     + (EditionDate.HasValue ? EditionDate.GetHashCode() : 0);
            }

            /// <summary>
            /// Missing parts print as &lt;null&gt;, and the edition date prints as day-month-year
            /// joined by dashes.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0}-{1}-{2}-{3}",
                                     ProductGroupCode ?? "<null>",
                                     ProductTypeCode ?? "<null>",
                                     ProductCode     ?? "<null>",
                                     EditionDate == null ? "<null>" : EditionDate.Value.ToString("dd-MM-yyyy"));
            }

            /// <summary>
            /// Same as Equals but ignores EditionDate, so different editions of one product match;
            /// a null argument gives false.
            /// </summary>
            public bool EqualsWithoutEditionDate(Key key)
            {
                if ((object)key == null)
                    return false;

                if ((object)this == (object)key)
                    return true;

                return string.Compare(ProductGroupCode, key.ProductGroupCode, StringComparison.OrdinalIgnoreCase) == 0
                    && string.Compare(ProductTypeCode, key.ProductTypeCode, StringComparison.OrdinalIgnoreCase) == 0
                    && string.Compare(ProductCode, key.ProductCode, StringComparison.OrdinalIgnoreCase) == 0;
            }

            /// <summary>
            /// Two nulls are equal through the reference check; a null only on the left is unequal,
            /// and a null on the right is left to Equals, which returns false.
            /// </summary>
            public static bool operator ==(Key key1, Key key2)
            {
                if ((object)key1 == (object)key2)
                    return true;

                if ((object)key1 == null)
                    return false;

                return key1.Equals(key2);
            }

            public static bool operator !=(Key key1, Key key2)
            {
                return !(key1 == key2);
            }

            /// <summary>
            /// Orders by group code, type code, code prefix, code number, code suffix and then
            /// edition date, with text compared ignoring case; a null key on either side gives
            /// false. Because the code is split, A9 sorts before A10 even though A10 is lower as
            /// plain text. Codes whose parts match, such as A01 and A1, are neither less nor
            /// greater than each other.
            /// </summary>
            public static bool operator <(Key key1, Key key2)
            {
                if ((object)key1 == null || (object)key2 == null)
                    return false;

                var productGroupCodeCompareResult = string.Compare(key1.ProductGroupCode, key2.ProductGroupCode, StringComparison.OrdinalIgnoreCase);

                if (productGroupCodeCompareResult < 0)
                    return true;

                if (0 < productGroupCodeCompareResult)
                    return false;

                var productTypeCodeCompareResult = string.Compare(key1.ProductTypeCode, key2.ProductTypeCode, StringComparison.OrdinalIgnoreCase);

                if (productTypeCodeCompareResult < 0)
                    return true;

                if (0 < productTypeCodeCompareResult)
                    return false;

                var productCodePrefixCompareResult = string.Compare(key1._productCodePrefix, key2._productCodePrefix, StringComparison.OrdinalIgnoreCase);

                if (productCodePrefixCompareResult < 0)
                    return true;

                if (0 < productCodePrefixCompareResult)
                    return false;

                if (key1._productCodeNumber < key2._productCodeNumber)
                    return true;

                if (key2._productCodeNumber < key1._productCodeNumber)
                    return false;

                var productCodeSuffixCompareResult = string.Compare(key1._productCodeSuffix, key2._productCodeSuffix, StringComparison.OrdinalIgnoreCase);

                if (productCodeSuffixCompareResult < 0)
                    return true;

                if (0 < productCodeSuffixCompareResult)
                    return false;

                // A missing edition date sorts before any date. Two missing dates are not less. A
                // date is never less than a missing one, because comparing with null gives false.
                if (key1.EditionDate == null && key2.EditionDate != null || key1.EditionDate != null && key1.EditionDate < key2.EditionDate)
                    return true;

                return false;
            }

            /// <summary>
            /// Mirrors operator &lt; with every comparison reversed; for non-null keys whose parts
            /// all match, both operators return false.
            /// </summary>
            public static bool operator >(Key key1, Key key2)
            {
                if ((object)key1 == null || (object)key2 == null)
                    return false;

                var productGroupCodeCompareResult = string.Compare(key1.ProductGroupCode, key2.ProductGroupCode, StringComparison.OrdinalIgnoreCase);

                if (0 < productGroupCodeCompareResult)
                    return true;

                if (productGroupCodeCompareResult < 0)
                    return false;

                var productTypeCodeCompareResult = string.Compare(key1.ProductTypeCode, key2.ProductTypeCode, StringComparison.OrdinalIgnoreCase);

                if (0 < productTypeCodeCompareResult)
                    return true;

                if (productTypeCodeCompareResult < 0)
                    return false;

                var productCodePrefixCompareResult = string.Compare(key1._productCodePrefix, key2._productCodePrefix, StringComparison.OrdinalIgnoreCase);

                if (0 < productCodePrefixCompareResult)
                    return true;

                if (productCodePrefixCompareResult < 0)
                    return false;

                if (key2._productCodeNumber < key1._productCodeNumber)
                    return true;

                if (key1._productCodeNumber < key2._productCodeNumber)
                    return false;

                var productCodeSuffixCompareResult = string.Compare(key1._productCodeSuffix, key2._productCodeSuffix, StringComparison.OrdinalIgnoreCase);

                if (0 < productCodeSuffixCompareResult)
                    return true;

                if (productCodeSuffixCompareResult < 0)
                    return false;

                // Here a key with a date is greater than one without.
                if (key2.EditionDate == null && key1.EditionDate != null || key2.EditionDate != null && key2.EditionDate < key1.EditionDate)
                    return true;

                return false;
            }

            private void InitializeProductCodeParts()
            {
                // A null or empty code keeps the field defaults: empty prefix and suffix, and
                // number 0.
                if (string.IsNullOrEmpty(ProductCode))
                    return;

                GetProductCodeParts(ProductCode, out _productCodePrefix, out _productCodeNumber, out _productCodeSuffix);
            }

            /// <summary>
            /// Splits at the first run of digits. For example, ABC123X gives prefix ABC, number 123
            /// and suffix X; A1B2 gives A, 1 and B2; 42 gives an empty prefix, 42 and an empty
            /// suffix.
            /// </summary>
            private void GetProductCodeParts(string name, out string prefix, out int number, out string suffix)
            {
                int firstNumberIndex = 0;

                for (; firstNumberIndex < name.Length; firstNumberIndex++)
                {
                    if (char.IsDigit(name[firstNumberIndex]))
                        break;
                }

                // Starts one past the first digit, which is already known to be a digit. With no
                // digit at all, both indexes end past the text, so XYZ gives prefix XYZ, number 0
                // and an empty suffix.
                var lastNumberIndex = firstNumberIndex + 1;

                for (; lastNumberIndex < name.Length; lastNumberIndex++)
                {
                    if (!char.IsDigit(name[lastNumberIndex]))
                        break;
                }

                prefix = firstNumberIndex > 0 ? name.Substring(0, firstNumberIndex) : string.Empty;

                // If the digit run is too long for an int, TryParse fails and sets number to 0.
                if (firstNumberIndex < name.Length)
                    int.TryParse(name.Substring(firstNumberIndex, lastNumberIndex - firstNumberIndex), out number);
                else
                    number = 0;

                suffix = lastNumberIndex < name.Length ? name.Substring(lastNumberIndex, name.Length - lastNumberIndex) : string.Empty;
            }
        }

        /// <summary>
        /// A null group or type gives a null code in the key, which the key's comparisons, hash and
        /// ToString accept.
        /// </summary>
        public Product(ProductGroup productGroup, ProductType productType, string productCode, DateTime? editionDate)
        {
            ProductGroup = productGroup;
            ProductType = productType;
            ProductKey = new Key(productGroup == null ? null : productGroup.Code,
                                 productType  == null ? null : productType.Code,
                                 productCode, editionDate);
        }

        public ProductGroup ProductGroup { get; private set; }
        
        public ProductType  ProductType  { get; private set; }

        public Key ProductKey { get; private set; }

        public string Name { get; set; }

        public uint? Scale { get; set; }

        public DateTime? NewEditionDate { get; set; }

        public MultiPolygon Coverage { get; set; }

        public Dictionary<int, double> Costs { get; set; }

        public Product[] SubProducts { get; set; }

        public ProductItemCorrectionInfo[] Corrections { get; set; }

        /// <summary>
        /// Walks every public property that has a public setter, skipping any of type Key, and
        /// returns false at the first difference. A null on both sides matches, and a null on one
        /// side fails.
        /// </summary>
        public bool IsContentEqual(Product product)
        {
            foreach (var propertyInfo in typeof (Product).GetProperties())
            {
                // GetSetMethod with no arguments returns only a public setter, so ProductGroup,
                // ProductType and ProductKey, whose setters are private, are skipped here.
                if (null == propertyInfo.GetSetMethod() || typeof(Key) == propertyInfo.PropertyType)
                    continue;

                var propertyValue1 = propertyInfo.GetValue(this, null);
                var propertyValue2 = propertyInfo.GetValue(product, null);

                if (propertyValue1 == null && propertyValue2 == null)
                    continue;

                if (propertyValue1 == null || propertyValue2 == null)
                    return false;

                // The runtime type picks the branch. A boxed nullable reports its underlying type,
                // so a Scale of 5 is compared as uint and a NewEditionDate as DateTime.
                var propertyType = propertyValue1.GetType();

                if (typeof(string) == propertyType)
                {
                    // Compared ignoring case, so Chart and CHART match.
                    if (string.Compare((string)propertyValue1, (string)propertyValue2, StringComparison.OrdinalIgnoreCase) == 0)
                        continue;
                    
                    return false;
                }

                if (typeof(uint) == propertyType)
                {
                    if ((uint)propertyValue1 == (uint)propertyValue2)
                        continue;

                    return false;
                }

                if (typeof(uint?) == propertyType)
                {
                    var value1 = (uint?)propertyValue1;
                    var value2 = (uint?)propertyValue2;

                    if (value1.GetValueOrDefault() == value2.GetValueOrDefault() && value1.HasValue == value2.HasValue)
                        continue;

                    return false;
                }

                if (typeof(int?) == propertyType)
                {
                    var value1 = (int?)propertyValue1;
                    var value2 = (int?)propertyValue2;

                    if (value1.GetValueOrDefault() == value2.GetValueOrDefault() && value1.HasValue == value2.HasValue)
                        continue;

                    return false;
                }

                if (typeof(int) == propertyType)
                {
                    if ((int)propertyValue1 == (int)propertyValue2)
                        continue;
                    
                    return false;
                }
                
                if (typeof(int[]) == propertyType)
                {
                    var value1 = (int[])propertyValue1;
                    var value2 = (int[])propertyValue2;

                    if (value1.Length == value2.Length && value1.SequenceEqual(value2))
                        continue;

                    return false;
                }

                if (typeof(DateTime) == propertyType)
                {
                    var value1 = (DateTime)propertyValue1;
                    var value2 = (DateTime)propertyValue2;

                    if (value1 == value2)
                        continue;

                    return false;
                }

                if (typeof(DateTime?) == propertyType)
                {
                    var value1 = (DateTime?)propertyValue1;
                    var value2 = (DateTime?)propertyValue2;

                    if (value1 == value2 || (value1 != null && value2 != null && value1.Value == value2.Value))
                        continue;

                    return false;
                }

                if (typeof(ProductItemCorrectionInfo[]) == propertyType)
                {
                    var value1 = (ProductItemCorrectionInfo[])propertyValue1;
                    var value2 = (ProductItemCorrectionInfo[])propertyValue2;

                    // Compares element by element in order using ProductItemCorrectionInfo.Equals;
                    // the same corrections in a different order do not match.
                    if (value1.SequenceEqual(value2))
                        continue;

                    return false;
                }
                
                if (typeof(Dictionary<int, double>) == propertyType)
                {
                    var value1 = (Dictionary<int, double>)propertyValue1;
                    var value2 = (Dictionary<int, double>)propertyValue2;

                    // With equal counts and no pair of the first missing from the second, both
                    // dictionaries hold the same key and value pairs: {1: 2.5} matches {1: 2.5}
                    // but not {1: 3.0}.
                    if (value1.Count == value2.Count && !value1.Except(value2).Any())
                        continue;

                    return false;
                }

                if (typeof(Product[]) == propertyType)
                {
                    var value1 = (Product[])propertyValue1;
                    var value2 = (Product[])propertyValue2;

                    // Order matters; each pair of sub-products at the same position is compared
                    // with ProductEqualityComparer.
                    if (value1.SequenceEqual(value2, new ProductEqualityComparer()))
                        continue;

                    return false;
                }
                
                if (typeof(MultiPolygon) == propertyType)
                {
                    var value1 = (MultiPolygon)propertyValue1;
                    var value2 = (MultiPolygon)propertyValue2;

                    if (value1.Equals(value2))
                        continue;

                    return false;
                }

                // Any other type, including properties inherited from the base class, falls back
                // to its own Equals.
                if (propertyValue1.Equals(propertyValue2))
                    continue;

                return false;
            }

            return true;
        }

        /// <summary>
        /// When the keys differ, this returns before the reflective content comparison runs.
        /// </summary>
        public override bool Equals(object obj)
        {
            var packet = obj as Product;

            if ((object)packet == null)
                return false;

            if (ProductKey != packet.ProductKey)
                return false;

            return IsContentEqual(packet);
        }

        public override int GetHashCode()
        {
            // Equal products have equal keys (Equals checks the key first), so the key's hash
            // keeps equal products hashing alike, whatever their arrays and dictionaries hold.
            return ProductKey.GetHashCode();
        }

        /// <summary>
        /// Two nulls are equal; a null only on the left is unequal, and a null on the right is
        /// rejected by Equals.
        /// </summary>
        public static bool operator ==(Product product1, Product product2)
        {
            if ((object)product1 == (object)product2)
                return true;

            if ((object)product1 == null)
                return false;

            return product1.Equals(product2);
        }

        public static bool operator !=(Product product1, Product product2)
        {
            return !(product1 == product2);
        }
    }
}
