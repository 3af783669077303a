/*
 * View component that renders the Pacific-specific widget zones and passes any other zone to the
 * base theme component. Invoke checks the zone name. The color square zone renders only when a
 * product attribute is configured. The item box subcategories zone expects a category id in
 * additionalData.
 */
namespace ObneRia.Theme.Pacific.Components
{
    using Microsoft.AspNetCore.Mvc;
    using ObneRia.Nop.Framework.Components;
    using ObneRia.Theme.Pacific.Domain;
    using ObneRia.Theme.Pacific.Infrastructure.Constants;
    using System;

    [ViewComponent(Name = "PacificTheme")]
    public class PacificThemeComponent : Base7SpikesThemeComponent
    {
        private readonly PacificThemeSettings _pacificThemeSettings;

        public PacificThemeComponent(PacificThemeSettings pacificThemeSettings)
            : base(Plugin.FolderName, pacificThemeSettings)
        {
            this._pacificThemeSettings = pacificThemeSettings;
        }

        public override IViewComponentResult Invoke(string widgetZone, object additionalData)
        {
            // Zone names are compared ignoring case. When ProductAttributeId is zero or below,
            // this zone is not handled here and falls through to base.Invoke, not to an empty
            // result.
            if (string.Compare(widgetZone, "pacific_color_squares", StringComparison.OrdinalIgnoreCase) == 0 &&
                this._pacificThemeSettings.ProductAttributeId > 0)
            {
                return this.View(Plugin.ColorSquareWidget);
            }

            if (string.Compare(widgetZone, "pacific_itembox_subcategories", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return this.ShowSubCategoriesInCategoryItemBox(additionalData);
            }

            return base.Invoke(widgetZone, additionalData);
        }

        private IViewComponentResult ShowSubCategoriesInCategoryItemBox(object additionalData)
        {
            // additionalData is parsed from its ToString form, so 12 or "12" both give category
            // 12. Null or "abc" gives empty content instead of an error.
            if (additionalData != null && int.TryParse(additionalData.ToString(), out int categoryId))
            {
                return this.View(Plugin.SubCategoriesView, this.PrepareCategorySimpleModel(categoryId));
            }

            return this.Content("");
        }
    }
}
