/*
 * Adds UI-facing members to the generated API models through partial classes. Raw status and type
 * strings become enums, with a fixed fallback when the text does not parse. The
 * TypeInOrderViewModel and ProductInOrderViewModel wrappers convert base type and product models
 * into editable order models, as GroupInOrderViewModel does for groups. Order summaries get their
 * display and tooltip text here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using ZalroVan.Auxiliary;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;
using ZalroVan.UI;
using ZalroVan.UI.Converters;


namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    public partial class ItemChangeViewModel
    {

        public ItemChangingTypeEnum ItemChangingType
        {
            get
            {
                ItemChangingTypeEnum typeEnum;
                // Enum.TryParse returns false for null and for text that matches no member
                // (matching is case-sensitive with this overload), so an unknown change kind
                // becomes None instead of throwing.
                return Enum.TryParse(ChangingType, out typeEnum) ? typeEnum : ItemChangingTypeEnum.None;
            }
        }


    }



    public partial class TypeInOrderViewModel : TypeInfoViewModel
    {
        /// <summary>
        /// The ordered view of Products; the setter keeps it in step with the base Products
        /// collection.
        /// </summary>
        private List<ProductInOrderViewModel> _productsInOrder;

        public TypeInOrderViewModel(string code) : base(code)
        {
        }

        /// <summary>
        /// The base constructor copies typeInfo first, so Products is available when the products
        /// are converted.
        /// </summary>
        public TypeInOrderViewModel(TypeInfoViewModel typeInfo) : base(typeInfo)
        {
            EstablishProducts();
        }

        public List<ProductInOrderViewModel> ProductsInOrder
        {
            get { return _productsInOrder; }
            set
            {
                // Products is filled from the ordered list only when it is still null, so an
                // existing base collection is never replaced.
                if (Products == null && value != null)
                    Products = value.Cast<ProductInformationViewModel>().ToArray();
                _productsInOrder = value;
            }
        }

        /// <summary>
        /// Wraps each base product in a ProductInOrderViewModel, keeping its order. A null Products
        /// leaves ProductsInOrder null.
        /// </summary>
        private void EstablishProducts()
        {
            if (Products == null)
                return;
            var productsInOrderList = new List<ProductInOrderViewModel>();
            foreach (var productInfo in Products)
            {
                var productInOrder = new ProductInOrderViewModel(productInfo);
                productsInOrderList.Add(productInOrder);
            }
            ProductsInOrder = productsInOrderList;
        }
    }

    public partial class ProductInOrderViewModel : ProductInformationViewModel
    {
        public ProductInOrderViewModel(ProductInformationViewModel productInfo) : base(productInfo)
        {
        }

        /// <summary>
        /// The ordering fields are plain non-nullable values with no JSON names, so they start at 0
        /// until code sets them.
        /// </summary>
        public double Amount { get; set; }

        public int OrderingPeriodInMonth { get; set; }

        public int OrderingQuantity { get; set; }

        public HistoryOfChange HistoryOfChange { get; set; }
    }

    /// <summary>
    /// Records change kinds by timestamp, with at most one kind for each exact DateTime.
    /// </summary>
    public class HistoryOfChange
    {
        public HistoryOfChange()
        {
            Changes = new Dictionary<DateTime, ItemChangingTypeEnum>();
        }

        public Dictionary<DateTime, ItemChangingTypeEnum> Changes { get; }

        public void AddElement(DateTime dateTime, ItemChangingTypeEnum typeofChange)
        {
            // The indexer overwrites, so adding a second change at the same DateTime replaces the
            // earlier kind instead of throwing.
            Changes[dateTime] = typeofChange;
        }



        /// <summary>
        /// Returns the kind recorded at the earliest timestamp. For example, {10:00 → Added, 09:00
        /// → Removed} yields Removed, and an empty history yields None.
        /// </summary>
        public ItemChangingTypeEnum GetItemChangingType()
        {
            if (Changes == null || Changes.Count <= 0)
                return ItemChangingTypeEnum.None;
            var firstChangeDate = Changes.Count > 0 ? Changes.Keys.Min() : (DateTime?) null;
            return firstChangeDate == null ? ItemChangingTypeEnum.None : Changes[firstChangeDate.Value];
        }
    }

    public partial class OrderInformationShortViewModel
    {
        /// <summary>
        /// Appends the processed date in brackets only when one exists. For example, "Succeeded"
        /// becomes "Succeeded (date)", with the date shown in the "ShowUTC" form of
        /// DateTimeConverter.
        /// </summary>
        public string StatusFullString
        {
            get
            {
                var statusString = Status;
                if (ProcessedDate.HasValue)
                    statusString += string.Format(" ({0})",
                        new DateTimeConverter().Convert(ProcessedDate.Value, null, "ShowUTC", null));
                return statusString;
            }
        }

        public string CreatedByString
        {
            // A user name N and e-mail E give "N (E)". A null, empty or whitespace name gives E
            // alone.
            get { return !string.IsNullOrWhiteSpace(UserName) ? UserName + " (" + UserEMail + ")" : UserEMail; }
        }

        public string ToolTipString
        {
            get
            {
                // Lines are joined with "\r\n", while the note below uses "\n". The creation date
                // is passed through the same converter as the processed date.
                var toolTipString = string.Format("Created by: {0}\r\nOrder date: {1}\r\nStatus: {2}", CreatedByString,
                    new DateTimeConverter().Convert(CreationDate, null, "ShowUTC", null), StatusFullString);
                // A negative OrderId marks an order that exists only locally. When OrderId is null
                // the lifted comparison is false, so no note is added.
                if (OrderId < 0)
                    toolTipString +=
                        "\n\nThis is a newly created order.\nTo complete the order it has to be synchronized with the server";
                return toolTipString;
            }
        }
    }

    public partial class OrderRegistrationStatus
    {
        
        /// <summary>
        /// Unknown or null text maps to NotSet.
        /// </summary>
        public ModificationResultEnum ModificationResultValue
        {
            get
            {
                ModificationResultEnum modificationResultEnum;
                return Enum.TryParse(ModificationResult, out modificationResultEnum)
                    ? modificationResultEnum
                    : ModificationResultEnum.NotSet;
            }
        }

        /// <summary>
        /// Unparseable status text counts as InvalidRequest, so a failed parse is never read as
        /// success.
        /// </summary>
        public LicensesOrderingStatusEnum LicensesOrderingStatus
        {
            get
            {
                LicensesOrderingStatusEnum ordeStatus;
                return Enum.TryParse(Status, out ordeStatus) ? ordeStatus : LicensesOrderingStatusEnum.InvalidRequest;
            }
        }
    }
}
