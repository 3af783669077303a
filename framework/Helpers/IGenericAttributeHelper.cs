/*
 * Contract for moving custom head styles into per-store generic attributes.
 */
namespace ObneRia.Nop.Framework.Helpers
{
    public interface IGenericAttributeHelper
    {
        void MoveCustomHeadStylesFromSettingsToGenericAttribute<TSettings>(string settingKey, string pluginSystemName, TSettings settings);
    }
}
