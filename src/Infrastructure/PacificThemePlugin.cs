using System.Collections.Generic;
using Nop.Core.Domain.Topics;
using ObneRia.Nop.Framework.Plugin;
using ObneRia.Theme.Pacific.Domain;
using ObneRia.Theme.Pacific.Infrastructure.Constants;

namespace ObneRia.Theme.Pacific.Infrastructure
{
    public class PacificThemePlugin : BaseThemePlugin7Spikes<PacificThemeSettings>
    {
        public PacificThemePlugin() : base(Plugin.ResourceName,
                                           Plugin.SystemName,
                                           Plugin.ThemeUrlInStore)
        {
        }

        protected override IList<Topic> AdditionalTopics
        {
            get
            {
                // The FAQ topic is created with the theme. It is listed in the first footer column
                // and kept out of the sitemap. A new list is built on every get, so callers never
                // share or change one instance.
                return new List<Topic>
                       {
                           new Topic
                           {
                               // The topic is found by this system name, so renaming it
                               // orphans any topic that already exists.
                               SystemName = "faq",
                               IncludeInSitemap = false,
                               IsPasswordProtected = false,
                               Title = "Frequently Asked Questions",
                               Body =
                                   "Put your frequently asked questions here. You can edit this in the admin panel.",
                               IncludeInFooterColumn1 = true
                           }
                       };
            }
        }
    }    
}
