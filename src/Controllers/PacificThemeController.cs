/*
 * Storefront endpoint that returns color square markup for a batch of products. The POST action
 * reads product ids from a JSON body, builds attribute models for the attribute configured in the
 * theme settings, and renders the shared color square view. The GET overload returns an empty
 * response.
 */
namespace ObneRia.Theme.Pacific.Controllers
{
    using Microsoft.AspNetCore.Mvc;
    using global::Nop.Core;
    using global::Nop.Services.Media;
    using ObneRia.Nop.Framework.Controllers;
    using ObneRia.Theme.Pacific.Domain;
    using ObneRia.Theme.Pacific.Infrastructure.Constants;
    using System.Collections.Generic;
    using global::Nop.Web.Models.Catalog;

    public class PacificThemeController : Base7SpikesThemeController
    {
        private readonly PacificThemeSettings _pacificThemeSettings;

        private readonly IWebHelper _webHelper;

        private readonly IPictureService _pictureService;

        /// <summary>
        /// The injected settings instance is kept here and also passed to the base along with the
        /// folder name.
        /// </summary>
        public PacificThemeController(PacificThemeSettings themeSettings,
                                      IWebHelper webHelper,
                                      IPictureService pictureService)
            : base(Plugin.FolderName, themeSettings)
        {
            this._pacificThemeSettings = themeSettings;
            this._webHelper = webHelper;
            this._pictureService = pictureService;
        }

        [HttpGet]
        public ActionResult RetrieveColorSquares()
        {
            return new EmptyResult();
        }

        [HttpPost]
        public ActionResult RetrieveColorSquares([FromBody] Data data)
        {
            // Starts with an empty list, so the view gets a non-null model even when no lookup
            // runs.
            IList<ProductDetailsModel.ProductAttributeModel> productAttributeModels = new List<ProductDetailsModel.ProductAttributeModel>();
            // The lookup runs only when there is at least one product id and a configured
            // attribute. A missing body, an empty array or a ProductAttributeId of 0 each render
            // the view with no items.
            if (data?.ProductIds != null && data.ProductIds.Length > 0 && this._pacificThemeSettings.ProductAttributeId > 0)
            {
                productAttributeModels = this.RetrieveProductAttributeModelsWithColorSquares(data.ProductIds, this._pacificThemeSettings.ProductAttributeId);
            }

            return this.View(Plugin.ColorSquare, productAttributeModels);
        }

        /// <summary>
        /// Shape of the POST body: a JSON object with a ProductIds array, bound through [FromBody].
        /// </summary>
        public class Data
        {
            public int[] ProductIds { get; set; }
        }
    }
}
