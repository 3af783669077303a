/*
 * Integration tests that start the real host through WebApplicationFactory<Program> and drive it
 * over HTTP: plugin install and uninstall, the admin settings page, widget zones and a JSON
 * endpoint. Results are checked in the returned HTML and also read straight from the host's
 * SettingService, which bypasses HTTP. xUnit builds a new ThemeTests instance for each test, so
 * each test gets its own factory and client, and Dispose tears the factory down afterwards.
 */
using System.Net;
using System.Text;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Nop.Services.Configuration;
using ObneRia.Theme.Pacific.Areas.Admin.Extensions;
using ObneRia.Theme.Pacific.Areas.Admin.Models;
using ObneRia.Theme.Pacific.Domain;
using ObneRia.Theme.Pacific.Infrastructure;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ThemeTests : IDisposable
{
    /// <summary>
    /// The same URL serves GET and POST; an optional storeId query picks the store scope.
    /// </summary>
    private const string SettingsPage = "/Admin/PacificThemeAdmin/Settings";

    private const string Form = "application/x-www-form-urlencoded";

    /// <summary>
    /// Created with each test instance and disposed in Dispose.
    /// </summary>
    private readonly WebApplicationFactory<Program> host = new WebApplicationFactory<Program>();

    private readonly HttpClient client;

    public ThemeTests() => this.client = this.host.CreateClient();

    /// <summary>
    /// Resolved from the host's root provider on each access, so tests can read stored settings
    /// without going through a page.
    /// </summary>
    private SettingService SettingService => this.host.Services.GetRequiredService<SettingService>();

    public void Dispose() => this.host.Dispose();

    [Fact]
    public async Task InstallAddsOneFaqTopicAndTheAdminMenuAndUninstallRemovesThem()
    {
        // The FAQ topic is checked before the install call; after uninstall the same URL must give
        // 404.
        Assert.Contains("Frequently Asked Questions", await this.client.GetStringAsync("/topic/faq"));
        await this.client.PostAsync("/Admin/Plugin/Install", null);
        var menu = await this.client.GetStringAsync("/Admin");
        Assert.Contains($"<a href=\"{SettingsPage}\">", menu);
        // The external link carries target="_blank", so it opens in a new tab.
        Assert.Contains("pacific-responsive-theme\" target=\"_blank\">", menu);

        await this.client.PostAsync("/Admin/Plugin/Uninstall", null);
        Assert.Equal(HttpStatusCode.NotFound, (await this.client.GetAsync("/topic/faq")).StatusCode);
        // The key is the lower-case settings class name, a dot, then the property name.
        Assert.Null(this.SettingService.GetSettingByKey<string>("pacificthemesettings.productattributeid"));
    }

    [Fact]
    public async Task SettingsPageListsProductAttributesAndShowsWhatWasSaved()
    {
        Assert.Contains("<option value=\"2\">Size</option>", await this.client.GetStringAsync(SettingsPage));
        var page = await this.Post(SettingsPage, "Preset=65c3a7&ProductAttributeId=2&ProductImageProportion=1.5&CategoryImageProportion=0.75", Form);
        // The POST renders the same page that a later GET returns; the GET is trimmed because Post
        // trims its result.
        Assert.Equal(page, (await this.client.GetStringAsync(SettingsPage)).Trim());
        Assert.Contains("<option selected=\"selected\">65c3a7</option>", page);
        Assert.Contains("<option selected=\"selected\" value=\"2\">Size</option>", page);
        Assert.Contains("value=\"1.5\"", page);
        Assert.Contains("value=\"0.75\"", page);
        // With no storeId, no per-store override checkboxes are rendered.
        Assert.DoesNotContain("_OverrideForStore", page);
    }

    [Fact]
    public async Task StoreOverrideKeepsOtherStoresOnTheSharedValueAndIsDroppedWhenItsFlagIsOff()
    {
        // Shared values, saved with no store scope: attribute 1, image proportion 1.5.
        await this.Post(SettingsPage, "ProductAttributeId=1&ProductImageProportion=1.5", Form);
        // Only ProductAttributeId carries an override flag; the posted proportion 2 has none.
        var page = await this.Post(SettingsPage + "?storeId=1", "ProductAttributeId=2&ProductAttributeId_OverrideForStore=true&ProductImageProportion=2", Form);
        Assert.Equal(2, this.SettingService.LoadSetting<PacificThemeSettings>(1).ProductAttributeId);
        // Store 2 has no override, so it falls back to the shared value 1.
        Assert.Equal(1, this.SettingService.LoadSetting<PacificThemeSettings>(2).ProductAttributeId);
        Assert.Matches("checked=\"checked\"[^>]+id=\"ProductAttributeId_OverrideForStore\"", page);
        // The proportion posted without its flag is not kept for store 1, so the shared 1.5 is
        // shown.
        Assert.Contains("value=\"1.5\"", page);

        // Posting again without the flag removes store 1's override, and store 1 reads the shared
        // 1 again.
        await this.Post(SettingsPage + "?storeId=1", "ProductAttributeId=2", Form);
        Assert.Equal(1, this.SettingService.LoadSetting<PacificThemeSettings>(1).ProductAttributeId);
    }

    [Fact]
    public void MappingExtensionsMapBothWaysOnceTheHostHasRun()
    {
        // Reading Services starts the host without sending any request; the mapping is only
        // checked after this point.
        _ = this.host.Services;
        Assert.Equal("f5a64a", new PacificThemeSettings { Preset = "f5a64a" }.ToModel().Preset);
        Assert.Equal(3, new PacificThemeSettingsModel { ProductAttributeId = 3 }.ToEntity().ProductAttributeId);
        var existing = new PacificThemeSettings();
        Assert.Equal(4, new PacificThemeSettingsModel { ProductAttributeId = 4 }.ToEntity(existing).ProductAttributeId);
        // The entity passed in is changed in place, not only the returned one.
        Assert.Equal(4, existing.ProductAttributeId);
    }

    [Fact]
    public async Task ColorSquaresShowOnlyProductsThatShowTheAttributeAsSquares()
    {
        // Before any attribute id is saved, both the widget zone and the endpoint give empty
        // content.
        Assert.Empty(await this.client.GetStringAsync("/Widget?widgetZone=pacific_color_squares"));
        Assert.Empty(await this.RetrieveColorSquares("[1,2]"));

        await this.Post(SettingsPage, "ProductAttributeId=1", Form);
        // Of products 1 to 4, only product 1 renders squares.
        var squares = await this.RetrieveColorSquares("[1,2,3,4]");
        Assert.Contains("data-productid=\"1\"", squares);
        Assert.Contains("background-color: #00ff00\" title=\"Green\"", squares);
        Assert.DoesNotContain("data-productid=\"3\"", squares);
        Assert.DoesNotContain("data-productid=\"4\"", squares);
        Assert.Empty(await this.RetrieveColorSquares("[]"));
        // An empty JSON body, and a GET with no body, still succeed but return nothing.
        Assert.Empty(await this.Post("/PacificTheme/RetrieveColorSquares", "", "application/json"));
        Assert.Empty(await this.client.GetStringAsync("/PacificTheme/RetrieveColorSquares"));
        // Once an attribute id is set, the zone renders markup that names the endpoint.
        Assert.Contains("RetrieveColorSquares", await this.client.GetStringAsync("/Widget?widgetZone=pacific_color_squares"));
    }

    [Fact]
    public async Task SubCategoriesZoneListsTheChildrenOfTheCategory()
    {
        var list = await this.client.GetStringAsync("/Widget?widgetZone=Pacific_ItemBox_SubCategories&additionalData=1");
        Assert.Contains(">Shirts</a>", list);
        Assert.Contains(">Shoes</a>", list);
        Assert.DoesNotContain("Books", list);
        // The lower-case zone name is also accepted; category 0 gives no list items.
        Assert.DoesNotContain("<li>", await this.client.GetStringAsync("/Widget?widgetZone=pacific_itembox_subcategories&additionalData=0"));
    }

    /// <summary>
    /// An unknown zone, or additionalData that does not parse as a category id, still gives 200
    /// with an empty body.
    /// </summary>
    [Theory]
    [InlineData("none&additionalData=1")]
    [InlineData("pacific_itembox_subcategories&additionalData=abc")]
    public async Task OtherZonesAndDataThatIsNoCategoryIdGiveEmptyContent(string query)
    {
        var response = await this.client.GetAsync("/Widget?widgetZone=" + query);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Empty(await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task CustomHeadStylesAreMovedFromTheLegacySettingIntoTheStoreOnceAtStart()
    {
        // Store 1 gets the legacy style wrapped in a style tag; store 2 gets nothing.
        Assert.Equal("<style>.header { color: #c09e6c; }</style>", await this.client.GetStringAsync("/Widget?widgetZone=head_html_tag&storeId=1"));
        Assert.Empty(await this.client.GetStringAsync("/Widget?widgetZone=head_html_tag&storeId=2"));
        Assert.Null(this.SettingService.GetSettingByKey<string>("pacificthemesettings.customheadstyles", null, 1));

        // A value set for store 2 after start-up does not appear, even after RegisterRoutes is
        // called again with a null builder. That call must not throw for the test to pass.
        this.SettingService.SetSetting("pacificthemesettings.customheadstyles", "h1 {}", 2);
        new RouteProvider().RegisterRoutes(null);
        Assert.Empty(await this.client.GetStringAsync("/Widget?widgetZone=head_html_tag&storeId=2"));
    }

    private async Task<string> Post(string url, string body, string contentType)
    {
        var response = await this.client.PostAsync(url, new StringContent(body, Encoding.UTF8, contentType));
        // EnsureSuccessStatusCode throws on any non-2xx reply, so a failing POST fails the test.
        // The body is trimmed so pages can be compared as strings.
        return (await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync()).Trim();
    }

    /// <summary>
    /// For "[1,2]" the body is {"ProductIds":[1,2]}; the doubled braces are escapes in the
    /// interpolated string.
    /// </summary>
    private Task<string> RetrieveColorSquares(string productIds) =>
        this.Post("/PacificTheme/RetrieveColorSquares", $"{{\"ProductIds\":{productIds}}}", "application/json");
}
