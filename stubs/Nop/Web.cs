// Stand-in for the shop host's web layer (models, controller and component bases, menu, routing); not the host itself.
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;

namespace Nop.Web.Models.Catalog
{
    public class ProductDetailsModel
    {
        public class ProductAttributeModel
        {
            public int ProductId { get; set; }

            public int ProductAttributeId { get; set; }

            public string Name { get; set; }

            public IList<ProductAttributeValueModel> Values { get; set; } = new List<ProductAttributeValueModel>();
        }

        public class ProductAttributeValueModel
        {
            public int Id { get; set; }

            public string Name { get; set; }

            public string ColorSquaresRgb { get; set; }
        }
    }

    public class CategorySimpleModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string SeName { get; set; }

        public List<CategorySimpleModel> SubCategories { get; set; } = new List<CategorySimpleModel>();
    }
}

namespace Nop.Web.Framework.Mvc.ModelBinding
{
    public class NopResourceDisplayNameAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// This stub passes the resource key straight through as the display name, whereas
        /// nopCommerce looks the key up as a localized string resource.
        /// </summary>
        public NopResourceDisplayNameAttribute(string resourceKey) : base(resourceKey)
        {
        }
    }
}

namespace Nop.Web.Framework.Controllers
{
    public abstract class BasePluginController : Controller
    {
        protected void SaveSelectedTabName() => this.TempData["selected-tab-name"] = this.Request.Form["selected-tab-name"].ToString();
    }
}

namespace Nop.Web.Framework.Components
{
    public abstract class NopViewComponent : ViewComponent
    {
    }
}

namespace Nop.Web.Framework.Menu
{
    public class SiteMapNode
    {
        public string Title { get; set; }

        public string Url { get; set; }

        public bool OpenUrlInNewTab { get; set; }

        public IList<SiteMapNode> ChildNodes { get; set; } = new List<SiteMapNode>();
    }

    public interface IAdminMenuPlugin
    {
        void ManageSiteMap(SiteMapNode rootNode);
    }
}

namespace Nop.Web.Framework.Mvc.Routing
{
    public interface IRouteProvider
    {
        void RegisterRoutes(IEndpointRouteBuilder endpointRouteBuilder);
    }
}
