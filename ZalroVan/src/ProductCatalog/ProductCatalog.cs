using MapControl;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProductCatalog
{
    /// <summary>
    /// Compare rutines for comparing product keys
    /// </summary>
    public class ProductByKeyComparer : IComparer<Product>
    {
        #region IComparer<Product> Members

        public int Compare(Product x, Product y)
        {
            // ProductKey is compared with the < and == operators, so the order follows whatever
            // those operators define for Product.Key; null products are not handled.
            if (x.ProductKey < y.ProductKey) return -1;
            if (x.ProductKey == y.ProductKey) return 0;
            return 1;
        }

        #endregion IComparer<Product> Members
    }

    /// <summary>
    /// Sort ascending by publication (oldest first)
    /// </summary>
    public class ProductItemCorrectionInfoComparer : IComparer<ProductItemCorrectionInfo>
    {

        #region IComparer<ProductItemCorrectionInfo> Members

        /// <summary>
        /// Sorting of corrections forwards in time (oldest first)
        /// </summary>
        /// <param name="x">First correction info</param>
        /// <param name="y">Second correction info</param>
        /// <returns>Negative if x occurs before y in sorted order, Positive if y occurs before x in sorted order, zero if x and y are of same age</returns>
        public int Compare(ProductItemCorrectionInfo x, ProductItemCorrectionInfo y)
        {
            // Nulls are rejected rather than ordered, so a list holding a null entry makes the
            // sort throw.
            if (null == x || null == y)
                throw new ArgumentException();

            // Keys are compared from most to least significant: publication year, publication
            // week, then Year, then notice number.
            if (x.PublicationYear < y.PublicationYear)
                return -1;
            else if(y.PublicationYear < x.PublicationYear)
                return 1;

            if (x.PublicationWeekNumber < y.PublicationWeekNumber)
                return -1;
            else if (y.PublicationWeekNumber < x.PublicationWeekNumber)
                return 1;

            if (x.Year < y.Year)
                return -1;
            else if (y.Year < x.Year)
                return 1;

            // The notice number may be zero (in the current implementation).
            // If the signs are the same the greater absolute value should indicate the more recent correction.
            if (Math.Sign(x.NmNumber) == Math.Sign(y.NmNumber))
            {
                // Equal absolute values with equal signs give zero, so such corrections count as
                // the same age.
                if (Math.Abs(x.NmNumber) < Math.Abs(y.NmNumber))
                    return -1;
                else if (Math.Abs(y.NmNumber) < Math.Abs(x.NmNumber))
                    return 1;

                return 0;
            }
            else
            {
                // With differing signs, the plain signed value decides, so a negative number sorts
                // before zero and zero before a positive one.
                if (x.NmNumber < y.NmNumber)
                    return -1;
                else if (y.NmNumber < x.NmNumber)
                    return 1;

                return 0;
            }
        }

        #endregion IComparer<ProductItemCorrectionInfo> Members
    }

    public class ProductCatalog
    {
        public ProductCatalog()
        {
            CatalogGroups = null;
        }

        public ProductCatalog(IEnumerable<ProductGroup> groups)
        {
            // The groups are copied into a new list, so later changes to the source sequence do
            // not affect the catalogue.
            CatalogGroups = groups.ToList();
        }

        public List<ProductGroup> CatalogGroups { get; private set; }

        /// <summary>
        /// Find a product group based on it's code
        /// </summary>
        /// <param name="groupCode">group code</param>
        /// <returns>matching product group</returns>
        public ProductGroup FindGroupByCode(string groupCode)
        {
            if (null == CatalogGroups) return null;
            // Matching ignores case; a null catalogue, set by the parameterless constructor,
            // yields no group instead of an exception.
            return CatalogGroups.FirstOrDefault(g => string.Compare(g.Code, groupCode, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Find a product type based on it's group and type code
        /// </summary>
        /// <param name="groupCode">group code</param>
        /// <param name="typeCode">type code</param>
        /// <returns>matching product</returns>
        public ProductType FindTypeByCode(string groupCode, string typeCode)
        {
            ProductGroup group = FindGroupByCode(groupCode);
            if (null == group) return null;

            return group.FindTypeByCode(typeCode);
        }

        /// <summary>
        /// Find a product based on it's group, type, code and edition date
        /// </summary>
        /// <param name="groupCode">group code</param>
        /// <param name="typeCode">type code</param>
        /// <param name="productCode">product code</param>
        /// <param name="edition">edition, null for latest edition</param>
        /// <returns>matching product</returns>
        public Product FindProduct(string groupCode, string typeCode, string productCode, DateTime? edition)
        {
            ProductGroup group = FindGroupByCode(groupCode);
            if (null == group) return null;

            ProductType type = group.FindTypeByCode(typeCode);
            if (null == type) return null;

            return type.FindProduct(productCode, edition);
        }

        /// <summary>
        /// Find a product based on product key
        /// </summary>
        /// <param name="productKey">product key</param>
        /// <returns>matching product, or null if not product found</returns>
        public Product FindProduct(Product.Key productKey)
        {
            if (null == productKey) return null;
            // A null EditionDate in the key is passed on as is, so the lookup is done with a null
            // edition date.
            return FindProduct(productKey.ProductGroupCode, productKey.ProductTypeCode, productKey.ProductCode, productKey.EditionDate);
        }

        /// <summary>
        /// Return all editions of a product in a particular product group and product type
        /// </summary>
        /// <param name="groupCode">group code</param>
        /// <param name="typeCode">type code</param>
        /// <param name="productCode">product code</param>
        /// <returns>all editions of a product</returns>
        public List<Product> FindProductEditions(string groupCode, string typeCode, string productCode)
        {
            ProductGroup group = FindGroupByCode(groupCode);
            // Null comes back both for an unknown group or type and for an unknown product code.
            if (null == group) return null;

            ProductType type = group.FindTypeByCode(typeCode);
            if (null == type) return null;

            return type.FindAllEditions(productCode);
        }
    }

    #region Structure

    /// <summary>
    /// Representation of a multipolygon as a list of polygons
    /// </summary>
    public class MultiPolygon
    {
        LocationRect _bounding = null;

        /// <summary>
        /// The polygons of this multipolygon
        /// </summary>
        public Polygon[] Polygons { get; set; }

        /// <summary>
        /// Bounding rectangle of the entire multipolygon
        /// </summary>
        public LocationRect Bounding
        {
            get
            {
                // use cached bounding
                if (null != _bounding) return _bounding;

                // no polygons -> return default rect
                if (null == Polygons) return new LocationRect();

                // the bounding of the entire multipolygon is just the union of the individual polygon bounding
                return (_bounding = GeoTools.CalculateBounding(Polygons.Select<Polygon, LocationRect>(p => GeoTools.CalculateBounding(p.ExteriorRing.ToList<Location>())).ToList<LocationRect>()));
            }
        }

        /// <summary>
        /// Determine whether this multipolygon is equal to another object
        /// </summary>
        /// <param name="obj">obj to compare to</param>
        /// <returns>true if this object is equal to obj, false otherwise</returns>
        public override bool Equals(object obj)
        {
            if (null == obj || !(obj is MultiPolygon))
                return false;
            
            // This compares references, since MultiPolygon does not overload ==.
            if (this == obj)
                return true;

            Polygon[] o = ((MultiPolygon)obj).Polygons;

            // Two multipolygons that both have null Polygons are still unequal unless they are the
            // same instance.
            if (null == Polygons || null == o)
                return false;

            // Order matters here, yet GetHashCode sums hashes regardless of order; equal objects
            // still hash alike.
            return Polygons.SequenceEqual(o);
        }

        /// <summary>
        /// Calculate the hash code of this multipolygon
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            int hashcode = 0;

            if (null != Polygons)
            {
                foreach (Polygon p in Polygons)
                {
                    // Summing lets the hash overflow; unchecked int arithmetic wraps around by
                    // default.
                    hashcode += p.GetHashCode();
                }
            }

            return hashcode;
        }
    }

    /// <summary>
    /// Represents a polygon with an exterior ring and 0 or more interior rings
    /// </summary>
    public class Polygon
    {
        /// <summary>
        /// The exterior ring of this polygon
        /// </summary>
        public Location[] ExteriorRing { get; set; }

        /// <summary>
        /// Represents the interior rings of this polygon (the holes)
        /// </summary>
        public Location[][] InteriorRings { get; set; }

        /// <summary>
        /// Determine whether this polygon is equal to another object
        /// </summary>
        /// <param name="obj">obj to compare to</param>
        /// <returns>true if this object is equal to obj, false otherwise</returns>
        public override bool Equals(object obj)
        {
            Polygon o = obj as Polygon;
            if (null == o) return false;
            if (this == o) return true;
            
            // A null exterior ring equals only another null exterior ring.
            if (null == ExteriorRing && null != o.ExteriorRing || null != ExteriorRing && null == o.ExteriorRing) return false;
            if (null != ExteriorRing && null != o.ExteriorRing && false == ExteriorRing.SequenceEqual(o.ExteriorRing)) return false;

            // Both rings missing counts as equal; an empty array and null do not.
            if (null == InteriorRings && null == o.InteriorRings) return true;
            if (null == InteriorRings && null != o.InteriorRings || null != InteriorRings && null == o.InteriorRings) return false;

            if (InteriorRings.Length != o.InteriorRings.Length) return false;

            for (int i = 0; i < InteriorRings.Length; ++i)
            {
                Location[] rt = InteriorRings[i];
                Location[] ro = o.InteriorRings[i];

                // The length check is a quick exit before the element-wise SequenceEqual.
                if (rt.Length != ro.Length) return false;
                if (!rt.SequenceEqual(ro)) return false;
            }

            return true;
        }

        /// <summary>
        /// Calculate the hash code of this polygon
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            int hashcode = 0;

            if (null != ExteriorRing)
            {
                foreach (Location l in ExteriorRing)
                {
                    // Summing makes the hash independent of point order, which stays consistent
                    // with Equals, since equal polygons have equal points.
                    hashcode += l.GetHashCode();
                }
            }

            if (null != InteriorRings)
            {
                foreach (Location[] lts in InteriorRings)
                {
                    foreach (Location lt in lts)
                    {
                        hashcode += lt.GetHashCode();
                    }
                }
            }

            return hashcode;
        }
    }

    #region ProductGroup

    /// <summary>
    /// Structural class for product group
    /// </summary>
    public class ProductGroup : FlagsContainer
    {
        private readonly List<ProductType> _productTypes = new List<ProductType>();

        public ProductGroup(string code, string name)
        {
            Code = code;
            Name = name;
        }

        /// <summary>
        /// Product code
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// Descriptive name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Product types in this group
        /// </summary>
        public IEnumerable<ProductType> ProductTypes
        {
            get
            {
                // The backing list itself is exposed; a caller that casts it back to List can
                // bypass the duplicate check.
                return _productTypes;
            }
        }

        /// <summary>
        /// Find a product type by code (case insensitive)
        /// </summary>
        /// <param name="code">code of product</param>
        /// <returns>product type, or null of none found</returns>
        public ProductType FindTypeByCode(string code)
        {
            // The first case-insensitive match is returned; AddProductType keeps codes unique, so
            // at most one can match.
            return _productTypes.FirstOrDefault(t => string.Compare(t.Code, code, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Add a product type to the group
        /// </summary>
        /// <param name="productType">type to add</param>
        public void AddProductType(ProductType productType)
        {
            // The duplicate check is case insensitive, so "ab" and "AB" count as the same type.
            if (FindTypeByCode(productType.Code) != null)
                throw new ArgumentException("ProductType already exists");

            _productTypes.Add(productType);
            // Types are kept in case-insensitive code order after each add, so ProductTypes
            // enumerates them sorted.
            _productTypes.Sort((t1, t2) => string.Compare(t1.Code, t2.Code, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Structural class for product type
    /// </summary>
    public class ProductType : FlagsContainer
    {
        private readonly Dictionary<Product.Key, Product> _products = new Dictionary<Product.Key, Product>();

        // stores all editions of each product
        private readonly Dictionary<Product.Key, List<Product>> _productEditions = new Dictionary<Product.Key, List<Product>>();

        public ProductType(ProductGroup productGroup, string code, string name)
        {
            ProductGroup = productGroup;
            Code = code;
            Name = name;
        }

        /// <summary>
        /// Product type code
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// Descriptive name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Product group that this type belongs to
        /// </summary>
        public ProductGroup ProductGroup { get; private set; }

        /// <summary>
        /// Products of this type
        /// </summary>
        public IEnumerable<Product> Products
        {
            get
            {
                List<Product> products = new List<Product>(_products.Values);

                // A fresh sorted copy is built on every read, so callers may change it without
                // touching the catalogue, and each read costs a sort.
                products.Sort(new ProductByKeyComparer());

                return products;
            }
        }

        /// <summary>
        /// Products of this types with all editions
        /// Key: key of the product without edition date, Value all editions
        /// </summary>
        public IEnumerable<Tuple<Product.Key, List<Product>>> ProductEditions
        {
            get
            {
                // The Tuple wraps the stored list itself, so changes made through it reach the
                // catalogue's edition list.
                return _productEditions.Select(p => Tuple.Create(p.Key, p.Value));
            }
        }

        /// <summary>
        /// Add a product
        /// </summary>
        /// <param name="product">product to add</param>
        public void AddProduct(Product product)
        {
            if (null == product)
                throw new ArgumentException("Product cannot be null");

            // Complete key
            Product.Key key = product.ProductKey;

            // Each complete key, edition date included, may be added only once; a second edition
            // of the same product needs a different key.
            if (_products.ContainsKey(key))
                throw new ArgumentException("Product already exists");

            // Store all editions in product catalog
            _products[key] = product;

            // Like to have latest edition with editiondate == null
            Product.Key tmpKey = new Product.Key(key.ProductGroupCode, key.ProductTypeCode, key.ProductCode, null);

            List<Product> editions;
            if (!_productEditions.TryGetValue(tmpKey, out editions))
            {
                _productEditions[tmpKey] = editions = new List<Product>(); // Add edition list
            }

            // Add product to edition list
            editions.Add(product);
            // The list is kept in key order after every add, so FindAllEditions returns editions
            // already sorted.
            editions.Sort(new ProductByKeyComparer()); // Sort list
        }

        /// <summary>
        /// Find a product of this type with a particular code, and an optional edition date
        /// </summary>
        /// <param name="productCode">product code</param>
        /// <param name="editionDate">edition date, if null, then return edition with most recent edition date & correction</param>
        /// <returns>found product or null</returns>
        public Product FindProduct(string productCode, DateTime? editionDate)
        {
            // No edition date: the latest edition, the last of the sorted edition list.
            if (editionDate == null)
            {
                var editions = FindAllEditions(productCode);
                return editions == null ? null : editions[editions.Count - 1];
            }

            Product product;
            // The lookup key is rebuilt from this type's group and code, so the product is found
            // only if its own key used the same group and type codes.
            if (_products.TryGetValue(new Product.Key(ProductGroup.Code, Code, productCode, editionDate), out product))
            {
                return product;
            }

            return null;
        }

        /// <summary>
        /// Find all editions of a product of a particular type
        /// </summary>
        /// <param name="productCode">code of product</param>
        /// <returns>editions of product</returns>
        public List<Product> FindAllEditions(string productCode)
        {
            List<Product> editions;
            // A null edition date matches the key under which AddProduct filed every edition.
            if (_productEditions.TryGetValue(new Product.Key(ProductGroup.Code, Code, productCode, null), out editions))
            {
                // A copy is returned so callers cannot change the stored edition list; null means
                // the product code is unknown.
                return new List<Product>(editions);
            }

            return null;
        }
    }

    #endregion ProductGroup

    #endregion Structure
}
