using System;
using System.Runtime;
using Microsoft.Rest;
using Microsoft.Rest.TransientFaultHandling;
using Newtonsoft.Json;

namespace ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models
{
    /// <summary>
    /// Adds shipping and status details to the base portfolio item; the first six arguments pass
    /// straight through to the base constructor.
    /// </summary>
    public class EditedPaperPortfolioItemViewModel : PaperPortfolioItemBaseViewModel
    {
        public EditedPaperPortfolioItemViewModel()
        {
        }

        /// <summary>
        /// The argument order must match the base constructor call below; reordering either one
        /// silently mixes up the base fields.
        /// </summary>
        public EditedPaperPortfolioItemViewModel(string productId = default(string), int? productType = default(int?), int? paperProductTypeId = default(int?), DateTime? editionDate = default(DateTime?), int? initialCorrectionWeek = default(int?), int? initialCorrectionYear = default(int?), DateTime? shippedOn = default(DateTime?), DateTime? onBoardTime = default(DateTime?), int? status = default(int?), bool? isCancelled = default(bool?))
            : base(productId, productType, paperProductTypeId, editionDate, initialCorrectionWeek, initialCorrectionYear)
        {
            ShippedOn = shippedOn;
            OnBoardTime = onBoardTime;
            // Status is a raw nullable int with no enum mapping here.
            Status = status;
            // Nullable, so an absent value stays distinct from false.
            IsCancelled = isCancelled;
        }

        /// <summary>
        /// Gets or sets the shippedOn.
        /// </summary>
        [JsonProperty(PropertyName = "shippedOn")]
        public DateTime? ShippedOn { get; set; }

        /// <summary>
        /// Gets or sets the on board time.
        /// </summary>
        [JsonProperty(PropertyName = "onBoardTime")]
        public DateTime? OnBoardTime { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public int? Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the paper portfolio item was cancelled.
        /// </summary>
        [JsonProperty(PropertyName = "isCancelled")]
        public bool? IsCancelled { get; set; }
    }
}
