/*
 * Moves custom head styles from a setting into per-store generic attributes. Each store gets its
 * own value, or else the shared one, and then its setting row is deleted; the shared row is
 * deleted last. For example, if only a shared body{} exists, every store receives body{}.
 */
using Nop.Core.Infrastructure;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Stores;

namespace ObneRia.Nop.Framework.Helpers
{
    public class GenericAttributeHelper : IGenericAttributeHelper
    {
        public static string CustomHeadStylesKey(string pluginSystemName) => $"{pluginSystemName}.CustomHeadStyles";

        public void MoveCustomHeadStylesFromSettingsToGenericAttribute<TSettings>(string settingKey, string pluginSystemName, TSettings settings)
        {
            var settingService = EngineContext.Current.Resolve<SettingService>();
            foreach (var store in EngineContext.Current.Resolve<StoreService>().GetAllStores())
            {
                var customHeadStyles = settingService.GetSettingByKey<string>(settingKey, null, store.Id, true);
                if (customHeadStyles != null)
                {
                    EngineContext.Current.Resolve<GenericAttributeService>().SaveAttribute(store, CustomHeadStylesKey(pluginSystemName), customHeadStyles, store.Id);
                }

                settingService.DeleteSetting(settingKey, store.Id);
            }

            // This is deleted after the loop because each store's read falls back to this row.
            settingService.DeleteSetting(settingKey, 0);
        }
    }
}
