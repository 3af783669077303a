/*
 * Base theme controller offering one lookup: for each given product, the color-square values it
 * uses for one product attribute, built as product detail attribute models. The attribute service
 * is resolved through EngineContext when the controller is constructed.
 */
using Nop.Core.Domain.Catalog;
using Nop.Core.Infrastructure;
using Nop.Services.Catalog;
using Nop.Web.Framework.Controllers;
using Nop.Web.Models.Catalog;
using ObneRia.Nop.Framework.Domain;

namespace ObneRia.Nop.Framework.Controllers
{
    public abstract class Base7SpikesThemeController : BasePluginController
    {
        private readonly ProductAttributeService productAttributeService = EngineContext.Current.Resolve<ProductAttributeService>();

        protected Base7SpikesThemeController(string pluginFolderName, Base7SpikesThemeSettings themeSettings)
        {
        }

        protected IList<ProductDetailsModel.ProductAttributeModel> RetrieveProductAttributeModelsWithColorSquares(int[] productIds, int productAttributeId)
        {
            var models = new List<ProductDetailsModel.ProductAttributeModel>();
            // The name is looked up once. An unknown attribute id leaves Name null, but the models
            // are still built.
            var attributeName = this.productAttributeService.GetProductAttributeById(productAttributeId)?.Name;
            foreach (var productId in productIds)
            {
                // Only the first ColorSquares mapping for the attribute counts, and products
                // without one are skipped. For example, productIds [5, 7] where only 7 has such a
                // mapping give one model for 7. The order follows productIds, and repeated ids
                // produce repeated models.
                var mapping = this.productAttributeService.GetProductAttributeMappingsByProductId(productId)
                    .FirstOrDefault(m => m.ProductAttributeId == productAttributeId && m.AttributeControlType == AttributeControlType.ColorSquares);
                if (mapping == null)
                {
                    continue;
                }

                models.Add(new ProductDetailsModel.ProductAttributeModel
                {
                    ProductId = productId,
                    ProductAttributeId = productAttributeId,
                    Name = attributeName,
                    Values = this.productAttributeService.GetProductAttributeValues(mapping.Id)
                        .Select(v => new ProductDetailsModel.ProductAttributeValueModel { Id = v.Id, Name = v.Name, ColorSquaresRgb = v.ColorSquaresRgb })
                        .ToList()
                });
            }

            return models;
        }
    }
}
