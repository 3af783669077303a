/*
 * Startup for a test host. It reads catalog.json into a Catalog and registers in-memory shop
 * services seeded from it. It then loads the theme assembly, scans it to register its registrars,
 * route providers, plugins and settings types, and builds the app. After the build, EngineContext
 * receives the service provider before plugins are installed and route providers run, because both
 * of those resolve services through it.
 */
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.FileProviders;
using Nop.Core;
using Nop.Core.Configuration;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Configuration;
using Nop.Core.Domain.Stores;
using Nop.Core.Infrastructure;
using Nop.Core.Infrastructure.DependencyManagement;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Configuration;
using Nop.Services.Media;
using Nop.Services.Plugins;
using Nop.Services.Stores;
using Nop.Services.Topics;
using Nop.Web.Framework.Mvc.Routing;

var builder = WebApplication.CreateBuilder(args);
// The web defaults match the camelCase JSON names to the record's properties, and the enum
// converter lets attributeControlType be written as a name such as ColorSquares.
var catalog = JsonSerializer.Deserialize<Catalog>(
    File.ReadAllText(Path.Combine(builder.Environment.ContentRootPath, "catalog.json")),
    new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } });

var services = builder.Services;
services.AddHttpContextAccessor();
services.AddSingleton(new SettingService(catalog.Settings));
services.AddSingleton(new StoreService(catalog.Stores));
services.AddSingleton(new CategoryService(catalog.Categories));
services.AddSingleton(new ProductAttributeService(catalog.ProductAttributes, catalog.ProductAttributeMappings, catalog.ProductAttributeValues));
services.AddSingleton<StoreContext>();
services.AddSingleton<TopicService>();
services.AddSingleton<GenericAttributeService>();
services.AddSingleton<IWebHelper, WebHelper>();
services.AddSingleton<IPictureService, PictureService>();

var theme = Assembly.Load("ObneRia.Theme.Pacific");
services.AddControllersWithViews()
    .AddApplicationPart(theme)
    .AddRazorRuntimeCompilation(options => options.FileProviders.Add(new PhysicalFileProvider(AppContext.BaseDirectory)));
// The checks form an else-if chain, so a class that matches several kinds is registered only under
// the first kind it matches.
foreach (var type in theme.GetTypes().Where(t => t.IsClass && !t.IsAbstract))
{
    if (typeof(IDependencyRegistrar).IsAssignableFrom(type))
    {
        ((IDependencyRegistrar)Activator.CreateInstance(type)).Register(services);
    }
    else if (typeof(IRouteProvider).IsAssignableFrom(type))
    {
        services.AddSingleton(typeof(IRouteProvider), type);
    }
    else if (typeof(BasePlugin).IsAssignableFrom(type))
    {
        services.AddSingleton(typeof(BasePlugin), type);
    }
    else if (typeof(ISettings).IsAssignableFrom(type))
    {
        // This is transient, so each resolution loads the values afresh for the current store, and
        // each lambda captures its own loop type.
        services.AddTransient(type, provider => provider.GetRequiredService<SettingService>()
            .LoadSetting(type, provider.GetRequiredService<StoreContext>().CurrentStore.Id));
    }
}

var app = builder.Build();
// This must come before the install loop and the route registration below, because both resolve
// services through EngineContext.
EngineContext.Current.ServiceProvider = app.Services;
foreach (var plugin in app.Services.GetServices<BasePlugin>())
{
    plugin.Install();
}

app.MapControllerRoute("area", "{area:exists}/{controller}/{action}");
app.MapControllerRoute("default", "{controller}/{action}");
foreach (var routeProvider in app.Services.GetServices<IRouteProvider>())
{
    routeProvider.RegisterRoutes(app);
}

app.Run();

internal record Catalog(
    List<Store> Stores,
    List<ProductAttribute> ProductAttributes,
    List<ProductAttributeMapping> ProductAttributeMappings,
    List<ProductAttributeValue> ProductAttributeValues,
    List<Category> Categories,
    List<Setting> Settings);
