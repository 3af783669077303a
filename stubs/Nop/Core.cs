// Stand-in for the shop host's core API (entities, settings marker, engine context); not the host itself.
using Microsoft.Extensions.DependencyInjection;

namespace Nop.Core
{
    public abstract class BaseEntity
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// This interface declares no members here, unlike nopCommerce's IWebHelper, which offers URL
    /// and request helpers.
    /// </summary>
    public interface IWebHelper
    {
    }

    public class WebHelper : IWebHelper
    {
    }
}

namespace Nop.Core.Configuration
{
    public interface ISettings
    {
    }
}

namespace Nop.Core.Infrastructure
{
    public class EngineContext
    {
        public static EngineContext Current { get; } = new EngineContext();

        public IServiceProvider ServiceProvider { get; set; }

        public T Resolve<T>() => this.ServiceProvider.GetRequiredService<T>();
    }
}

namespace Nop.Core.Infrastructure.DependencyManagement
{
    public interface IDependencyRegistrar
    {
        void Register(IServiceCollection services);
    }
}

namespace Nop.Core.Domain.Configuration
{
    public class Setting
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public int StoreId { get; set; }
    }
}

namespace Nop.Core.Domain.Stores
{
    public class Store : BaseEntity
    {
        public string Name { get; set; }
    }
}

namespace Nop.Core.Domain.Topics
{
    public class Topic
    {
        public string SystemName { get; set; }

        public bool IncludeInSitemap { get; set; }

        public bool IsPasswordProtected { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }

        public bool IncludeInFooterColumn1 { get; set; }
    }
}

namespace Nop.Core.Domain.Catalog
{
    public class Category : BaseEntity
    {
        public string Name { get; set; }

        public string SeName { get; set; }

        public int ParentCategoryId { get; set; }
    }

    public class ProductAttribute : BaseEntity
    {
        public string Name { get; set; }
    }

    public enum AttributeControlType
    {
        DropdownList,
        ColorSquares
    }

    public class ProductAttributeMapping : BaseEntity
    {
        public int ProductId { get; set; }

        public int ProductAttributeId { get; set; }

        public AttributeControlType AttributeControlType { get; set; }
    }

    public class ProductAttributeValue : BaseEntity
    {
        public int ProductAttributeMappingId { get; set; }

        public string Name { get; set; }

        public string ColorSquaresRgb { get; set; }
    }
}
