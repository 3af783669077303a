/*
 * Registers the MVC mapping between the admin settings model and the settings entity, which the
 * ToModel and ToEntity extensions use when they call the mapper.
 */
using ObneRia.Nop.Framework.DependancyRegistrar;
using ObneRia.Theme.Pacific.Areas.Admin.Models;
using ObneRia.Theme.Pacific.Domain;

namespace ObneRia.Theme.Pacific.Infrastructure
{
    internal class DependancyRegistrar : BaseDependancyRegistrar7Spikes
    {
        protected override void CreateModelMappings()
        {
            this.CreateMvcModelMap<PacificThemeSettingsModel, PacificThemeSettings>();
        }
    }   
  }
