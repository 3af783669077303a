/*
 * Base theme plugin. Install stores a default TSettings and adds the subclass's extra topics whose
 * system names are not yet taken. Uninstall removes those settings and the topics found by the
 * same system names. ManageSiteMap adds one admin menu node that links to the theme's settings
 * page and, in a new tab, to the store.
 */
using Nop.Core.Configuration;
using Nop.Core.Domain.Topics;
using Nop.Core.Infrastructure;
using Nop.Services.Configuration;
using Nop.Services.Plugins;
using Nop.Services.Topics;
using Nop.Web.Framework.Menu;

namespace ObneRia.Nop.Framework.Plugin
{
    public abstract class BaseThemePlugin7Spikes<TSettings> : BasePlugin, IAdminMenuPlugin where TSettings : ISettings, new()
    {
        private readonly string menuResourceName;

        private readonly string pluginSystemName;

        private readonly string urlInStore;

        protected BaseThemePlugin7Spikes(string menuResourceName, string pluginSystemName, string urlInStore)
        {
            this.menuResourceName = menuResourceName;
            this.pluginSystemName = pluginSystemName;
            this.urlInStore = urlInStore;
        }

        /// <summary>
        /// This list is built anew on each access, so stored topics are matched by SystemName,
        /// never by instance.
        /// </summary>
        protected virtual IList<Topic> AdditionalTopics => new List<Topic>();

        public override void Install()
        {
            // Writes every writable property of a fresh TSettings at the shared scope, so the
            // stored shared values for those keys are replaced by the type's defaults.
            EngineContext.Current.Resolve<SettingService>().SaveSetting(new TSettings());
            var topicService = EngineContext.Current.Resolve<TopicService>();
            foreach (var topic in this.AdditionalTopics)
            {
                // Skipping names that are already taken keeps repeated installs, which the host
                // runs at each start, from adding duplicates.
                if (topicService.GetTopicBySystemName(topic.SystemName) == null)
                {
                    topicService.InsertTopic(topic);
                }
            }

            base.Install();
        }

        public override void Uninstall()
        {
            EngineContext.Current.Resolve<SettingService>().DeleteSetting<TSettings>();
            var topicService = EngineContext.Current.Resolve<TopicService>();
            foreach (var topic in this.AdditionalTopics)
            {
                var existingTopic = topicService.GetTopicBySystemName(topic.SystemName);
                if (existingTopic != null)
                {
                    topicService.DeleteTopic(existingTopic);
                }
            }

            base.Uninstall();
        }

        public void ManageSiteMap(SiteMapNode rootNode)
        {
            // The admin controller is named after the settings type: PacificThemeSettings -> PacificThemeAdmin.
            var adminController = typeof(TSettings).Name.Replace("Settings", "Admin");
            var pluginNode = new SiteMapNode { Title = this.menuResourceName };
            pluginNode.ChildNodes.Add(new SiteMapNode { Title = "Settings", Url = $"/Admin/{adminController}/Settings" });
            // The second child opens urlInStore in a new tab and is titled with the plugin system
            // name.
            pluginNode.ChildNodes.Add(new SiteMapNode { Title = this.pluginSystemName, Url = this.urlInStore, OpenUrlInNewTab = true });
            rootNode.ChildNodes.Add(pluginNode);
        }
    }
}
