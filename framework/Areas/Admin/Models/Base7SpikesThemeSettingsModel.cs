/*
 * Base form model for theme settings pages: the active store scope, plus product and category
 * image proportions, each with a per-store override flag.
 */
namespace ObneRia.Nop.Framework.Areas.Admin.Models
{
    public class Base7SpikesThemeSettingsModel
    {
        public int ActiveStoreScopeConfiguration { get; set; }

        public decimal ProductImageProportion { get; set; }

        public bool ProductImageProportion_OverrideForStore { get; set; }

        public decimal CategoryImageProportion { get; set; }

        public bool CategoryImageProportion_OverrideForStore { get; set; }
    }
}
