/*
 * Constants shared across the theme: names passed to base classes, the default custom preset
 * value, and view paths used by the component and controller.
 */
namespace ObneRia.Theme.Pacific.Infrastructure.Constants
{
    public static class Plugin
    {
        public const string Name = "Nop Pacific Theme";

        public const string ResourceName = "ObneRia.Themes.Pacific.Admin.Menu.MenuName";

        /// <summary>
        /// SystemName and FolderName hold the same text but serve different callers. SystemName
        /// goes with preset, proportion and route calls, while FolderName goes to the controller
        /// and component base constructors.
        /// </summary>
        public const string SystemName = "ObneRia.Theme.Pacific";

        public const string FolderName = "ObneRia.Theme.Pacific";

        public const string ControllerNamespace = "ObneRia.Theme.Pacific.Controllers";

        public const string ThemeUrlInStore = "http://www.theme-shop.example/pacific-responsive-theme";

        /// <summary>
        /// Last entry of the admin Presets list.
        /// </summary>
        public const string DefaultCustomPresetValue = "cccccc";

        public const string SubCategoriesView =
            @"~/Plugins/ObneRia.Theme.Pacific/Views/Components/PacificTheme/SubcategoriesList.cshtml";

        public const string ColorSquareWidget =
            @"~/Plugins/ObneRia.Theme.Pacific/Views/Components/PacificTheme/_ColorSquareWidget.cshtml";

        /// <summary>
        /// Unlike the other two views, this path points into the ObneRia.Core plugin folder rather
        /// than the Pacific one.
        /// </summary>
        public const string ColorSquare =
            @"~/Plugins/ObneRia.Core/Views/Shared/_ColorSquare.cshtml";
    }
}
