/*
 * Test host endpoints that run a theme plugin without a full shop. /Widget renders the
 * PacificTheme view component for a zone. /Admin lets every IAdminMenuPlugin add nodes to one site
 * map and renders that map as nested HTML lists. /topic shows a stored topic, and the two POST
 * routes run Install or Uninstall on each registered plugin.
 */
using System.Net;
using Microsoft.AspNetCore.Mvc;
using Nop.Services.Plugins;
using Nop.Services.Topics;
using Nop.Web.Framework.Menu;

public class HostController : Controller
{
    private readonly IEnumerable<BasePlugin> plugins;

    public HostController(IEnumerable<BasePlugin> plugins) => this.plugins = plugins;

    [HttpGet("/Widget")]
    public IActionResult Widget(string widgetZone, string additionalData) =>
        this.ViewComponent("PacificTheme", new { widgetZone, additionalData });

    [HttpGet("/Admin")]
    public IActionResult Admin()
    {
        var rootNode = new SiteMapNode();
        foreach (var plugin in this.plugins.OfType<IAdminMenuPlugin>())
        {
            plugin.ManageSiteMap(rootNode);
        }

        return this.Content(Menu(rootNode), "text/html");
    }

    [HttpGet("/topic/{systemName}")]
    public IActionResult Topic(string systemName, [FromServices] TopicService topicService)
    {
        var topic = topicService.GetTopicBySystemName(systemName);
        return topic == null ? this.NotFound() : this.Content($"<h1>{WebUtility.HtmlEncode(topic.Title)}</h1>{topic.Body}", "text/html");
    }

    [HttpPost("/Admin/Plugin/Install")]
    public void Install() => this.plugins.ToList().ForEach(plugin => plugin.Install());

    [HttpPost("/Admin/Plugin/Uninstall")]
    public void Uninstall() => this.plugins.ToList().ForEach(plugin => plugin.Uninstall());

    /// <summary>
    /// Renders recursively: a node without a Url shows only its encoded title, and any other node
    /// becomes a link. Every node then emits a ul, even when it has no children, so a leaf titled
    /// Settings with Url /x gives &lt;a href="/x"&gt;Settings&lt;/a&gt;&lt;ul&gt;&lt;/ul&gt;.
    /// </summary>
    private static string Menu(SiteMapNode node) =>
        (node.Url == null ? WebUtility.HtmlEncode(node.Title) : $"<a href=\"{node.Url}\"{(node.OpenUrlInNewTab ? " target=\"_blank\"" : string.Empty)}>{WebUtility.HtmlEncode(node.Title)}</a>") +
        $"<ul>{string.Concat(node.ChildNodes.Select(child => $"<li>{Menu(child)}</li>"))}</ul>";
}
