/*
 * Admin view model for the Pacific theme settings page. Each setting has a value property and a
 * bool _OverrideForStore twin, which the admin controller reads and writes through the store-scope
 * helper. Most settings have an option list built in the constructor, and each option's value is
 * the string stored in the setting. Display names come from locale resource keys through
 * NopResourceDisplayName. AvailableProductAttributes starts empty and is filled by the admin
 * controller before display.
 */
namespace ObneRia.Theme.Pacific.Areas.Admin.Models
{
    using Microsoft.AspNetCore.Mvc.Rendering;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using global::Nop.Web.Framework.Mvc.ModelBinding;
    using ObneRia.Nop.Framework.Areas.Admin.Models;
    using ObneRia.Theme.Pacific.Infrastructure.Constants;

    public class PacificThemeSettingsModel : Base7SpikesThemeSettingsModel
    {
        /// <summary>
        /// Builds every choice list up front, so the lists are non-null on any instance, including
        /// one created by model binding for a posted form.
        /// </summary>
        public PacificThemeSettingsModel()
        {
            this.AvailableProductAttributes = new List<SelectListItem>();
            // This SelectList is built over plain strings, so each item's text and value are the
            // same string, and AssociatedProductsViewMode is stored as "grid" or "list".
            this.SupportedAssociatedProductsViewModes = new SelectList(new List<string>() { "grid", "list" });

            // The options in this list are the values Preset may take.
            this.Presets = new List<string>()
                           {
                               "c09e6c",
                               "65c3a7",
                               "f5a64a",
                               "6bb77f",
                               "445ea1",
                               Plugin.DefaultCustomPresetValue
                           };

            // Value is what gets saved in HomePageCategoryBoxLayout, and Text is only the dropdown
            // label. Renaming a label is harmless, but changing a value breaks the match with
            // values already saved.
            this.HomePageCategoryboxLayouts = new List<SelectListItem>()
                                              {
                                                      new SelectListItem()
                                                      {
                                                              Text = "Layout One",
                                                              Value = "layout-1"
                                                      },
                                                      new SelectListItem()
                                                      {
                                                              Text = "Layout Two",
                                                              Value = "layout-2"
                                                      }
                                              };

            // Holds the options for HomePageNumberOfFeaturedProducts. That setting is a string, so
            // the saved value is the word "six" or "five", not a number.
            this.HomePageNumberOfFeaturedProductsPerRow = new List<SelectListItem>()
                                                          {
                                                              new SelectListItem()
                                                              {
                                                                  Text = "Six Per Row",
                                                                  Value = "six"
                                                              },
                                                              new SelectListItem()
                                                              {
                                                                  Text = "Five Per Row",
                                                                  Value = "five"
                                                              }
                                                          };
            
            // ItemBoxHover and ProductPageLayout use the same values, "one" and "two". They are
            // still separate lists bound to separate settings, so either can change without the
            // other.
            this.ItemBoxHoverVariants = new List<SelectListItem>()
                                        {
                                                new SelectListItem
                                                {
                                                        Text = "Layout One",
                                                        Value = "one"
                                                },
                                                new SelectListItem
                                                {
                                                        Text = "Layout Two",
                                                        Value = "two"
                                                }
                                        };

            this.ProductPageLayouts = new List<SelectListItem>()
                                      {
                                          new SelectListItem
                                          {
                                              Text = "Layout One",
                                              Value = "one"
                                          },
                                          new SelectListItem
                                          {
                                              Text = "Layout Two",
                                              Value = "two"
                                          }
                                      };
        }

        /// <summary>
        /// Holds one of the Presets strings. On save it goes both through SaveStoreSetting and
        /// through SetPresetForTheme.
        /// </summary>
        [NopResourceDisplayName("ObneRia.Themes.Pacific.Admin.Settings.ThemeSettings.Preset")]
        public string Preset { get; set; }

        /// <summary>
        /// Like every _OverrideForStore flag here, this is set by the admin controller on load and
        /// passed to SaveStoreSetting on save.
        /// </summary>
        public bool Preset_OverrideForStore { get; set; }

        public List<string> Presets { get; set; }

        /// <summary>
        /// The storefront component and the color square controller both skip color squares unless
        /// this is greater than zero, so 0 means none are shown.
        /// </summary>
        [NopResourceDisplayName("ObneRia.Themes.Pacific.Admin.Settings.ProductAttributeId")]
        public int ProductAttributeId { get; set; }

        public bool ProductAttributeId_OverrideForStore { get; set; }

        /// <summary>
        /// Filled by the admin controller from GetAvailableProductAttributes; the constructor only
        /// makes sure it is not null.
        /// </summary>
        public IList<SelectListItem> AvailableProductAttributes { get; set; }

        [NopResourceDisplayName("ObneRia.Themes.Pacific.Admin.Settings.HomePageCategoryBoxLayout")]
        public string HomePageCategoryBoxLayout { get; set; }

        public bool HomePageCategoryBoxLayout_OverrideForStore { get; set; }

        public IList<SelectListItem> HomePageCategoryboxLayouts { get; set; }

        [NopResourceDisplayName("ObneRia.Themes.Pacific.Admin.Settings.HomePageNumberOfFeaturedProducts")]
        public string HomePageNumberOfFeaturedProducts { get; set; }

        public bool HomePageNumberOfFeaturedProducts_OverrideForStore { get; set; }

        public IList<SelectListItem> HomePageNumberOfFeaturedProductsPerRow { get; set; }

        [NopResourceDisplayName("ObneRia.Themes.Pacific.Admin.Settings.ItemBoxHover")]
        public string ItemBoxHover { get; set; }

        public bool ItemBoxHover_OverrideForStore { get; set; }

        public IList<SelectListItem> ItemBoxHoverVariants { get; set; }

        /// <summary>
        /// Stores a picture id, and UIHint("Picture") makes MVC render it with the Picture editor
        /// template instead of a plain number field.
        /// </summary>
        [NopResourceDisplayName("ObneRia.Themes.Pacific.Admin.Settings.HomePageTextBackgroundImageId")]
        [UIHint("Picture")]
        public int HomePageTextBackgroundImageId { get; set; }

        public bool HomePageTextBackgroundImageId_OverrideForStore { get; set; }

        [NopResourceDisplayName("ObneRia.Themes.Venture.Admin.Settings.IsCategoryPageOneColumn")]
        public bool IsCategoryPageOneColumn { get; set; }

        public bool IsCategoryPageOneColumn_OverrideForStore { get; set; }

        [NopResourceDisplayName("ObneRia.Themes.Pacific.Admin.Settings.ThemeSettings.AssociatedProductsViewMode")]
        public string AssociatedProductsViewMode { get; set; }

        public bool AssociatedProductsViewMode_OverrideForStore { get; set; }

        [NopResourceDisplayName("ObneRia.Themes.Pacific.Admin.Settings.ProductPageLayout")]
        public string ProductPageLayout { get; set; }

        public bool ProductPageLayout_OverrideForStore { get; set; }

        public IList<SelectListItem> ProductPageLayouts { get; set; }

        public SelectList SupportedAssociatedProductsViewModes { get; set; }
    }
}
