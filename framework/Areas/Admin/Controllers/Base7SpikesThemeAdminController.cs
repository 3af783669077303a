/*
 * Generic base for a theme's admin settings page. The GET action loads TSettings for the active
 * store scope and maps them to TModel through AutoMapperConfiguration7Spikes. It then fills the
 * image proportion fields from raw keys and, for a specific store, lets the subclass add override
 * flags; the view comes from the plugin folder. The POST action maps the form onto the same
 * settings object the scope helper holds, lets the subclass save, and re-runs the GET path so the
 * page shows the stored values.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Infrastructure;
using Nop.Services.Catalog;
using Nop.Services.Configuration;
using Nop.Services.Stores;
using Nop.Web.Framework.Controllers;
using ObneRia.Nop.Framework.Areas.Admin.Helpers;
using ObneRia.Nop.Framework.Areas.Admin.Models;
using ObneRia.Nop.Framework.AutoMapper;
using ObneRia.Nop.Framework.Domain;

namespace ObneRia.Nop.Framework.Areas.Admin.Controllers
{
    [Area("Admin")]
    public abstract class Base7SpikesThemeAdminController<TSettings, TModel> : BasePluginController
        where TSettings : Base7SpikesThemeSettings, new()
        where TModel : Base7SpikesThemeSettingsModel
    {
        /// <summary>
        /// These are key suffixes. Reads prefix them with pluginFolderName and the setters prefix
        /// them with the themeName argument, so a read sees a write only when the two names agree.
        /// </summary>
        private const string ProductImagesHeightProportion = "ProductImagesHeightProportion";

        private const string CategoryImagesHeightProportion = "CategoryImagesHeightProportion";

        private readonly string pluginFolderName;

        /// <summary>
        /// This is resolved while the controller is being constructed, so EngineContext must
        /// already have its service provider.
        /// </summary>
        private readonly SettingService settingService = EngineContext.Current.Resolve<SettingService>();

        protected Base7SpikesThemeAdminController(string pluginFolderName) => this.pluginFolderName = pluginFolderName;

        [HttpGet]
        public ActionResult Settings()
        {
            var storeScopeSettingHelper = this.CreateStoreScopeSettingsHelper(out var settings);
            // This needs a map between TSettings and TModel registered in
            // AutoMapperConfiguration7Spikes; either direction is enough, because each map is also
            // reversed.
            var model = this.PrepareThemeSpecificSettingsModel(AutoMapperConfiguration7Spikes.MapTo<TSettings, TModel>(settings), storeScopeSettingHelper);
            if (storeScopeSettingHelper.StoreId > 0)
            {
                model = this.GetThemeModelSpecificSettings(model, storeScopeSettingHelper);
            }

            return this.View($"~/Plugins/{this.pluginFolderName}/Areas/Admin/Views/Settings.cshtml", model);
        }

        [HttpPost]
        public ActionResult Settings(TModel model)
        {
            var storeScopeSettingHelper = this.CreateStoreScopeSettingsHelper(out var settings);
            // Copies the posted values into the existing settings instance, which is the same
            // instance the helper saves from.
            AutoMapperConfiguration7Spikes.MapTo(model, settings);
            this.SaveThemeSpecificSettings(model, storeScopeSettingHelper);
            // Without clearing, the re-rendered inputs would show the posted ModelState values
            // instead of the values from the reloaded model.
            this.ModelState.Clear();
            return this.Settings();
        }

        protected virtual TModel PrepareThemeSpecificSettingsModel(TModel model, StoreScopeSettingsHelper<TSettings> storeScopeSettingHelper)
        {
            model.ActiveStoreScopeConfiguration = storeScopeSettingHelper.StoreId;
            model.ProductImageProportion = this.GetThemeSetting(ProductImagesHeightProportion, model.ActiveStoreScopeConfiguration, out var overrideForStore);
            model.ProductImageProportion_OverrideForStore = overrideForStore;
            model.CategoryImageProportion = this.GetThemeSetting(CategoryImagesHeightProportion, model.ActiveStoreScopeConfiguration, out overrideForStore);
            model.CategoryImageProportion_OverrideForStore = overrideForStore;
            return model;
        }

        protected abstract TModel GetThemeModelSpecificSettings(TModel model, StoreScopeSettingsHelper<TSettings> storeScopeSettingHelper);

        protected abstract void SaveThemeSpecificSettings(TModel model, StoreScopeSettingsHelper<TSettings> storeScopeSettingHelper);

        protected IList<SelectListItem> GetAvailableProductAttributes() =>
            EngineContext.Current.Resolve<ProductAttributeService>().GetAllProductAttributes()
                .Select(a => new SelectListItem { Text = a.Name, Value = a.Id.ToString() })
                .ToList();

        protected void SetPresetForTheme(string preset, bool overrideForStore, string themeName, int storeId) =>
            this.SetThemeSetting(preset, overrideForStore, $"{themeName}.Preset", storeId);

        protected void SetProductImagesHeightProportion(decimal proportion, bool overrideForStore, string themeName, int storeId) =>
            this.SetThemeSetting(proportion, overrideForStore, $"{themeName}.{ProductImagesHeightProportion}", storeId);

        protected void SetCategoryImagesHeightProportion(decimal proportion, bool overrideForStore, string themeName, int storeId) =>
            this.SetThemeSetting(proportion, overrideForStore, $"{themeName}.{CategoryImagesHeightProportion}", storeId);

        private StoreScopeSettingsHelper<TSettings> CreateStoreScopeSettingsHelper(out TSettings settings)
        {
            var storeId = EngineContext.Current.Resolve<StoreContext>().ActiveStoreScopeConfiguration;
            settings = this.settingService.LoadSetting<TSettings>(storeId);
            return new StoreScopeSettingsHelper<TSettings>(settings, storeId, this.settingService);
        }

        private decimal GetThemeSetting(string name, int storeId, out bool overrideForStore)
        {
            var key = $"{this.pluginFolderName}.{name}";
            // A store-specific row counts as an override. At scope 0 the lookup is skipped and the
            // flag is false.
            overrideForStore = storeId > 0 && this.settingService.GetSettingByKey<string>(key, null, storeId) != null;
            // Falls back to the shared value, then to 0. For example, scope 2 with only a shared
            // row of 1.2 gives 1.2 and no override.
            return this.settingService.GetSettingByKey<decimal>(key, 0, storeId, true);
        }

        private void SetThemeSetting<T>(T value, bool overrideForStore, string key, int storeId)
        {
            // Store 0 always writes. A store without an override loses its own row, so it inherits
            // the shared value; for example, storeId 3 with override false deletes only the
            // store-3 row.
            if (overrideForStore || storeId == 0)
            {
                this.settingService.SetSetting(key, value, storeId);
            }
            else
            {
                this.settingService.DeleteSetting(key, storeId);
            }
        }
    }
}
