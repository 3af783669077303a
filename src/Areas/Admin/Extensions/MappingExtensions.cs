/*
 * Converts between the Pacific settings entity and its admin model through the shared AutoMapper
 * configuration. The map between the two types is set up by CreateModelMappings in
 * DependancyRegistrar.
 */
namespace ObneRia.Theme.Pacific.Areas.Admin.Extensions
{
    using ObneRia.Nop.Framework.AutoMapper;
    using ObneRia.Theme.Pacific.Areas.Admin.Models;
    using ObneRia.Theme.Pacific.Domain;

    public static class MappingExtensions
    {
        public static PacificThemeSettingsModel ToModel(this PacificThemeSettings entity)
        {
            return AutoMapperConfiguration7Spikes.MapTo<PacificThemeSettings, PacificThemeSettingsModel>(entity);
        }

        public static PacificThemeSettings ToEntity(this PacificThemeSettingsModel model)
        {
            return AutoMapperConfiguration7Spikes.MapTo<PacificThemeSettingsModel, PacificThemeSettings>(model);
        }

        /// <summary>
        /// Maps into the given destination rather than a new instance and returns the result.
        /// </summary>
        public static PacificThemeSettings ToEntity(this PacificThemeSettingsModel model, PacificThemeSettings destination)
        {
            return AutoMapperConfiguration7Spikes.MapTo(model, destination);
        }
    }
}
