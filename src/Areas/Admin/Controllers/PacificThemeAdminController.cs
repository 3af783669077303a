/*
 * Runs the admin settings page for the Pacific theme. It extends a generic theme admin controller
 * typed on the settings class and its model, and overrides three hooks for the Pacific-only
 * fields. Two hooks fill the model: one fills the product attribute dropdown and one sets the
 * per-store override flags. The third hook writes the posted values back and then applies the
 * preset and image proportion changes. All three hooks get the same StoreScopeSettingsHelper,
 * which carries the store id and the settings being edited.
 */
namespace ObneRia.Theme.Pacific.Areas.Admin.Controllers
{
    using Microsoft.AspNetCore.Mvc;
    using ObneRia.Nop.Framework.Areas.Admin.Controllers;
    using ObneRia.Nop.Framework.Areas.Admin.Helpers;
    using ObneRia.Theme.Pacific.Areas.Admin.Models;
    using ObneRia.Theme.Pacific.Domain;
    using ObneRia.Theme.Pacific.Infrastructure.Constants;

    public class PacificThemeAdminController : Base7SpikesThemeAdminController<PacificThemeSettings, PacificThemeSettingsModel>
    {
        /// <summary>
        /// The base receives the plugin folder name, and no other state is set here.
        /// </summary>
        public PacificThemeAdminController()
            : base(Plugin.FolderName)
        {
        }

        /// <summary>
        /// Loads the product attribute choices before handing the model to the base implementation,
        /// so the ProductAttributeId dropdown has options when the view renders. The list from
        /// GetAvailableProductAttributes replaces the empty one the model constructor creates.
        /// </summary>
        protected override PacificThemeSettingsModel PrepareThemeSpecificSettingsModel(PacificThemeSettingsModel model, StoreScopeSettingsHelper<PacificThemeSettings> storeScopeSettingHelper)
        {
            model.AvailableProductAttributes = this.GetAvailableProductAttributes();

            return base.PrepareThemeSpecificSettingsModel(model, storeScopeSettingHelper);
        }

        protected override PacificThemeSettingsModel GetThemeModelSpecificSettings(PacificThemeSettingsModel model,
                                                                                   StoreScopeSettingsHelper<PacificThemeSettings> storeScopeSettingHelper)
        {
            // Each _OverrideForStore flag is true when a value for that setting exists at the
            // current store scope, so the view can show that setting's per-store override as
            // ticked. Pacific settings not listed here get no flag from this method.
            model.Preset_OverrideForStore = storeScopeSettingHelper.SettingExists(x => x.Preset);
            model.ProductAttributeId_OverrideForStore = storeScopeSettingHelper.SettingExists(x => x.ProductAttributeId);
            model.AssociatedProductsViewMode_OverrideForStore = storeScopeSettingHelper.SettingExists(x => x.AssociatedProductsViewMode);
            model.HomePageCategoryBoxLayout_OverrideForStore = storeScopeSettingHelper.SettingExists(x => x.HomePageCategoryBoxLayout);
            model.HomePageTextBackgroundImageId_OverrideForStore = storeScopeSettingHelper.SettingExists(x => x.HomePageTextBackgroundImageId);
            model.HomePageNumberOfFeaturedProducts_OverrideForStore = storeScopeSettingHelper.SettingExists(x => x.HomePageNumberOfFeaturedProducts);
            model.ItemBoxHover_OverrideForStore = storeScopeSettingHelper.SettingExists(x => x.ItemBoxHover);
            model.IsCategoryPageOneColumn_OverrideForStore = storeScopeSettingHelper.SettingExists(x => x.IsCategoryPageOneColumn);
            model.ProductPageLayout_OverrideForStore = storeScopeSettingHelper.SettingExists(x => x.ProductPageLayout);

            return model;
        }

        protected override void SaveThemeSpecificSettings(PacificThemeSettingsModel model, StoreScopeSettingsHelper<PacificThemeSettings> storeScopeSettingHelper)
        {
            // SaveStoreSetting gets the override flag and a selector for each Pacific field. These
            // nine calls mirror the nine flags read in GetThemeModelSpecificSettings, so a new
            // setting needs a line in both places to load and save correctly.
            storeScopeSettingHelper.SaveStoreSetting(model.Preset_OverrideForStore, x => x.Preset);
            storeScopeSettingHelper.SaveStoreSetting(model.ProductAttributeId_OverrideForStore, x => x.ProductAttributeId);
            storeScopeSettingHelper.SaveStoreSetting(model.AssociatedProductsViewMode_OverrideForStore, x => x.AssociatedProductsViewMode);
            storeScopeSettingHelper.SaveStoreSetting(model.HomePageCategoryBoxLayout_OverrideForStore, x => x.HomePageCategoryBoxLayout);
            storeScopeSettingHelper.SaveStoreSetting(model.HomePageTextBackgroundImageId_OverrideForStore, x => x.HomePageTextBackgroundImageId);
            storeScopeSettingHelper.SaveStoreSetting(model.HomePageNumberOfFeaturedProducts_OverrideForStore, x => x.HomePageNumberOfFeaturedProducts);
            storeScopeSettingHelper.SaveStoreSetting(model.ItemBoxHover_OverrideForStore, x => x.ItemBoxHover);
            storeScopeSettingHelper.SaveStoreSetting(model.IsCategoryPageOneColumn_OverrideForStore, x => x.IsCategoryPageOneColumn);
            storeScopeSettingHelper.SaveStoreSetting(model.ProductPageLayout_OverrideForStore, x => x.ProductPageLayout);

            // Preset and the two image proportions also go through dedicated base methods. Each
            // gets the plugin system name and the helper's store id, so the change targets the
            // same scope as the fields saved above.
            this.SetPresetForTheme(model.Preset,
                                   model.Preset_OverrideForStore,
                                   Plugin.SystemName,
                                   storeScopeSettingHelper.StoreId);
            this.SetProductImagesHeightProportion(model.ProductImageProportion,
                                                  model.ProductImageProportion_OverrideForStore,
                                                  Plugin.SystemName,
                                                  storeScopeSettingHelper.StoreId);
            this.SetCategoryImagesHeightProportion(model.CategoryImageProportion,
                                                  model.CategoryImageProportion_OverrideForStore,
                                                  Plugin.SystemName,
                                                  storeScopeSettingHelper.StoreId);
            // Runs after every setting write above.
            this.SaveSelectedTabName();
        }
    }
}
