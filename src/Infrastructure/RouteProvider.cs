/*
 * Route provider for the theme that adds a settings migration step before the base compatibility
 * checks. CheckBackwardCompatibility resolves the generic attribute helper from the engine. It
 * then moves custom head styles stored under the old settings key into a generic attribute for
 * this plugin.
 */
using Microsoft.AspNetCore.Builder;
using ObneRia.Theme.Pacific.Domain;
using ObneRia.Theme.Pacific.Infrastructure.Constants;

namespace ObneRia.Theme.Pacific.Infrastructure
{
    using global::Nop.Core.Infrastructure;
    using ObneRia.Nop.Framework.Helpers;
    using ObneRia.Nop.Framework.Routing;

    public class RouteProvider : BaseRouteProvider
    {
        public RouteProvider() : base(true)
        {
        }

        protected override void CheckBackwardCompatibility()
        {
            var genericAttributeHelper = EngineContext.Current.Resolve<IGenericAttributeHelper>();
            // The key follows the lowercase class-name-dot-property form that nopCommerce uses for
            // stored settings, so it must stay in step with the PacificThemeSettings class name.
            genericAttributeHelper.MoveCustomHeadStylesFromSettingsToGenericAttribute("pacificthemesettings.customheadstyles", Plugin.SystemName, new PacificThemeSettings());

            base.CheckBackwardCompatibility();
        }

        /// <summary>
        /// Supplies the plugin system name to the base route provider.
        /// </summary>
        protected override string PluginSystemName => Plugin.SystemName;
    }
}
