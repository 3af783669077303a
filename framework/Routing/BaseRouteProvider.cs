/*
 * Base route provider that registers no routes itself. When asked to, it runs a
 * backward-compatibility check once, remembered by the shared bool setting
 * {PluginSystemName}.BackwardCompatibilityChecked. The default check only sets that flag, so an
 * override that skips the base call leaves it unset, and the check then runs at every
 * registration.
 */
using Microsoft.AspNetCore.Routing;
using Nop.Core.Infrastructure;
using Nop.Services.Configuration;
using Nop.Web.Framework.Mvc.Routing;

namespace ObneRia.Nop.Framework.Routing
{
    public abstract class BaseRouteProvider : IRouteProvider
    {
        private readonly bool checkBackwardCompatibility;

        protected BaseRouteProvider(bool checkBackwardCompatibility) => this.checkBackwardCompatibility = checkBackwardCompatibility;

        protected abstract string PluginSystemName { get; }

        private string BackwardCompatibilityCheckedKey => $"{this.PluginSystemName}.BackwardCompatibilityChecked";

        public virtual void RegisterRoutes(IEndpointRouteBuilder endpointRouteBuilder)
        {
            if (this.checkBackwardCompatibility &&
                !EngineContext.Current.Resolve<SettingService>().GetSettingByKey<bool>(this.BackwardCompatibilityCheckedKey))
            {
                this.CheckBackwardCompatibility();
            }
        }

        protected virtual void CheckBackwardCompatibility() =>
            EngineContext.Current.Resolve<SettingService>().SetSetting(this.BackwardCompatibilityCheckedKey, true);
    }
}
