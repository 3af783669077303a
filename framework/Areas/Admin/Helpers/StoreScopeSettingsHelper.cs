/*
 * Holds one loaded settings object together with its store scope, so that per-property saves
 * follow the override checkboxes of an admin form.
 */
using System.Linq.Expressions;
using Nop.Core.Configuration;
using Nop.Services.Configuration;

namespace ObneRia.Nop.Framework.Areas.Admin.Helpers
{
    public class StoreScopeSettingsHelper<TSettings> where TSettings : ISettings
    {
        private readonly TSettings settings;

        private readonly SettingService settingService;

        public StoreScopeSettingsHelper(TSettings settings, int storeId, SettingService settingService)
        {
            this.settings = settings;
            this.StoreId = storeId;
            this.settingService = settingService;
        }

        public int StoreId { get; }

        public bool SettingExists<TPropType>(Expression<Func<TSettings, TPropType>> keySelector) =>
            this.settingService.SettingExists(this.settings, keySelector, this.StoreId);

        /// <summary>
        /// Scope 0 always saves. A store with an override saves its own row, and a store without
        /// one has its row deleted so the shared value applies. Values come from the held instance,
        /// so any edits made to it beforehand are what get saved.
        /// </summary>
        public void SaveStoreSetting<TPropType>(bool overrideForStore, Expression<Func<TSettings, TPropType>> keySelector)
        {
            if (overrideForStore || this.StoreId == 0)
            {
                this.settingService.SaveSetting(this.settings, keySelector, this.StoreId);
            }
            else
            {
                this.settingService.DeleteSetting(this.settings, keySelector, this.StoreId);
            }
        }
    }
}
