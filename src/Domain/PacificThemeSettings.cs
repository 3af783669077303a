/*
 * Persisted Pacific theme settings, extending the base theme settings with the fields edited on
 * the admin page. Properties match the admin model by name, and the mapping between the two relies
 * on that.
 */
using ObneRia.Nop.Framework.Domain;

namespace ObneRia.Theme.Pacific.Domain
{
    public class PacificThemeSettings : Base7SpikesThemeSettings
    {
        public string Preset { get; set; }

        public int ProductAttributeId { get; set; }

        public string HomePageCategoryBoxLayout { get; set; }

        public string HomePageNumberOfFeaturedProducts { get; set; }

        public int HomePageTextBackgroundImageId { get; set; }

        public string ItemBoxHover { get; set; }

        public bool IsCategoryPageOneColumn { get; set; }

        public string ProductPageLayout { get; set; }

        public string AssociatedProductsViewMode { get; set; }
    }
}
