/*
 * Base view component for theme widgets. In the head_html_tag zone it emits the current store's
 * custom CSS inside a style tag. That CSS is stored as a generic attribute under the key that
 * GenericAttributeHelper.CustomHeadStylesKey builds from the plugin folder name. Any other zone,
 * or a store with no stored styles, yields empty content. A helper builds a category model with
 * one level of children.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewComponents;
using Nop.Core.Infrastructure;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Stores;
using Nop.Web.Framework.Components;
using Nop.Web.Models.Catalog;
using ObneRia.Nop.Framework.Domain;
using ObneRia.Nop.Framework.Helpers;

namespace ObneRia.Nop.Framework.Components
{
    public abstract class Base7SpikesThemeComponent : NopViewComponent
    {
        private readonly string pluginFolderName;

        protected Base7SpikesThemeComponent(string pluginFolderName, Base7SpikesThemeSettings themeSettings) => this.pluginFolderName = pluginFolderName;

        public virtual IViewComponentResult Invoke(string widgetZone, object additionalData)
        {
            // Zone names are compared without regard to case.
            if (string.Equals(widgetZone, "head_html_tag", StringComparison.OrdinalIgnoreCase))
            {
                var store = EngineContext.Current.Resolve<StoreContext>().CurrentStore;
                var customHeadStyles = EngineContext.Current.Resolve<GenericAttributeService>()
                    .GetAttribute(store, GenericAttributeHelper.CustomHeadStylesKey(this.pluginFolderName), store.Id);
                // Null or empty styles fall through to empty content rather than producing an
                // empty style tag.
                if (!string.IsNullOrEmpty(customHeadStyles))
                {
                    return new HtmlContentViewComponentResult(new HtmlString($"<style>{customHeadStyles}</style>"));
                }
            }

            return this.Content(string.Empty);
        }

        protected CategorySimpleModel PrepareCategorySimpleModel(int categoryId)
        {
            var categoryService = EngineContext.Current.Resolve<CategoryService>();
            var model = new CategorySimpleModel { Id = categoryId };
            var category = categoryService.GetCategoryById(categoryId);
            if (category == null)
            {
                // A missing category still returns a model, carrying only the requested Id.
                return model;
            }

            model.Name = category.Name;
            model.SeName = category.SeName;
            // Only direct children are added, and each child has no subcategories of its own.
            model.SubCategories.AddRange(categoryService.GetAllCategoriesByParentCategoryId(categoryId)
                .Select(c => new CategorySimpleModel { Id = c.Id, Name = c.Name, SeName = c.SeName }));
            return model;
        }
    }
}
