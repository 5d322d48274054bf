namespace ZalroVan.UI.Models
{
    public enum CorrectionReportType
    {
        /// <summary>
        /// Used to create a report of all corrections, both applied and not applied
        /// </summary>
        OpenAllCorrection,

        /// <summary>
        /// Used to create a report of corrections not yet applied
        /// </summary>
        OpenNotAppliedCorrection
    };
}

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Selects corrections by applied state, where All shows both applied and not applied.
    /// </summary>
    public enum CorrectionByStatusFilterMode { All, NotApplied, Applied };

    /// <summary>
    /// Flag values occupy separate bits so they can be combined; All is 0x000F, the union of all
    /// four bits.
    /// </summary>
    public enum CorrectionByTypeFilterModeFlags : uint
    {
        Ntm = 0x0001,
        ActiveTnP = 0x0002,
        CancelledTnP = 0x0004,
        Misc = 0x0008,
        All = 0x000F
    }
}

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Controls which portfolio products are shown, according to their valid or cancelled status.
    /// </summary>
    public enum PortfolioContentFilteringMode
    {
        /// <summary>
        /// Only valid products will be displayed.
        /// </summary>
        ShowValid, 

        /// <summary>
        /// Only cancelled products will be displayed.
        /// </summary>
        ShowCancelled, 

        /// <summary>
        ///  All products will be displayed.
        /// </summary>
        ShowAll,
    }
}

namespace ZalroVan.UI.Models
{
    enum ProductStatusEnum
    {
        Valid,
        Cancelled,
    }
}

namespace ZalroVan.UI.Models
{
    /// <summary>
    /// Controls whether products are shown according to whether they appear in the list.
    /// </summary>
    public enum ProductsFilteringMode
    {
        ShowOnlyListed,
        ShowNotListed,
        ShowAll,
        /// <summary>
        /// Only the products of a subscription, those with an active one told from the others.
        /// </summary>
        ActiveProductsOnly
    }
}
