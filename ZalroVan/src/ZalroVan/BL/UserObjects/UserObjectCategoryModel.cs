using System.Collections.Generic;
using System.Linq;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL.UserObjects
{
    /// <summary>
    /// A data layer of the back end: the category that user objects are drawn in, with its
    /// subcategories and the objects placed in it.
    /// </summary>
    internal class UserObjectCategoryModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Whether the user may add objects to this category.
        /// </summary>
        public bool IsEditable { get; set; }

        /// <summary>
        /// The layer's visual style, which its objects use unless they have their own.
        /// </summary>
        public string VisualStyle { get; set; }

        public List<UserObjectCategoryModel> SubCategoryModels { get; set; }

        public List<UserObjectModel> UserObjects { get; } = new List<UserObjectModel>();

        public static UserObjectCategoryModel FromDataLayerInfo(DataLayerInfoViewModel dataLayerInfo)
        {
            return new UserObjectCategoryModel
            {
                Id = dataLayerInfo.Id.GetValueOrDefault(),
                Name = dataLayerInfo.Name,
                Description = dataLayerInfo.Description,
                IsEditable = dataLayerInfo.IsEditable.GetValueOrDefault(),
                VisualStyle = dataLayerInfo.VisualStyle,
                SubCategoryModels = dataLayerInfo.SubLayers?.Select(FromDataLayerInfo).ToList()
            };
        }
    }
}
