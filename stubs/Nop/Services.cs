// Stand-in for the shop host's services: the data lives in memory, handed in by the host.
using System.ComponentModel;
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Http;
using Nop.Core;
using Nop.Core.Configuration;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Configuration;
using Nop.Core.Domain.Stores;
using Nop.Core.Domain.Topics;

namespace Nop.Services.Configuration
{
    /// <summary>
    /// This stub keeps settings in the list handed to it and has no cache, unlike nopCommerce's
    /// service, which persists settings through its repository and caches them.
    /// </summary>
    public class SettingService
    {
        private readonly List<Setting> settings;

        public SettingService(List<Setting> settings) => this.settings = settings;

        public ISettings LoadSetting(Type type, int storeId)
        {
            var result = (ISettings)Activator.CreateInstance(type);
            foreach (var property in type.GetProperties().Where(p => p.CanWrite))
            {
                var value = this.GetSettingByKey<string>(Key(type, property.Name), null, storeId, true);
                if (value != null)
                {
                    property.SetValue(result, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value));
                }
            }

            return result;
        }

        public T LoadSetting<T>(int storeId) where T : ISettings => (T)this.LoadSetting(typeof(T), storeId);

        public void SaveSetting<T>(T settings) where T : ISettings
        {
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite))
            {
                this.SetSetting(Key(typeof(T), property.Name), property.GetValue(settings));
            }
        }

        public void DeleteSetting<T>() where T : ISettings =>
            this.settings.RemoveAll(s => s.Name.StartsWith(Key(typeof(T), string.Empty), StringComparison.OrdinalIgnoreCase));

        public void SaveSetting<T, TPropType>(T settings, Expression<Func<T, TPropType>> keySelector, int storeId) =>
            this.SetSetting(Key(keySelector), keySelector.Compile()(settings), storeId);

        public bool SettingExists<T, TPropType>(T settings, Expression<Func<T, TPropType>> keySelector, int storeId) =>
            this.Find(Key(keySelector), storeId) != null;

        public void DeleteSetting<T, TPropType>(T settings, Expression<Func<T, TPropType>> keySelector, int storeId) =>
            this.DeleteSetting(Key(keySelector), storeId);

        public T GetSettingByKey<T>(string key, T defaultValue = default, int storeId = 0, bool loadSharedValueIfNotFound = false)
        {
            var setting = this.Find(key, storeId) ?? (loadSharedValueIfNotFound ? this.Find(key, 0) : null);
            return setting == null ? defaultValue : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(setting.Value);
        }

        public void SetSetting<T>(string key, T value, int storeId = 0)
        {
            var setting = this.Find(key, storeId);
            if (setting == null)
            {
                setting = new Setting { Name = key.ToLowerInvariant(), StoreId = storeId };
                this.settings.Add(setting);
            }

            setting.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public void DeleteSetting(string key, int storeId) =>
            this.settings.RemoveAll(s => s.StoreId == storeId && string.Equals(s.Name, key, StringComparison.OrdinalIgnoreCase));

        private Setting Find(string key, int storeId) =>
            this.settings.FirstOrDefault(s => s.StoreId == storeId && string.Equals(s.Name, key, StringComparison.OrdinalIgnoreCase));

        private static string Key(Type type, string propertyName) => $"{type.Name}.{propertyName}".ToLowerInvariant();

        private static string Key<T, TPropType>(Expression<Func<T, TPropType>> keySelector) =>
            Key(typeof(T), ((MemberExpression)keySelector.Body).Member.Name);
    }
}

namespace Nop.Services.Stores
{
    public class StoreService
    {
        private readonly List<Store> stores;

        public StoreService(List<Store> stores) => this.stores = stores;

        public IList<Store> GetAllStores() => this.stores;
    }

    public class StoreContext
    {
        private readonly IHttpContextAccessor httpContextAccessor;

        private readonly StoreService storeService;

        public StoreContext(IHttpContextAccessor httpContextAccessor, StoreService storeService)
        {
            this.httpContextAccessor = httpContextAccessor;
            this.storeService = storeService;
        }

        /// <summary>
        /// This stub takes the value from the storeId query parameter, giving 0 when it is absent
        /// or not a number; nopCommerce instead reads the admin's saved store-scope choice.
        /// </summary>
        public int ActiveStoreScopeConfiguration =>
            int.TryParse(this.httpContextAccessor.HttpContext?.Request.Query["storeId"], out var storeId) ? storeId : 0;

        /// <summary>
        /// This stub picks the store by that same query value, with the first store as the
        /// fallback; nopCommerce instead matches the request host against the store hosts.
        /// </summary>
        public Store CurrentStore =>
            this.storeService.GetAllStores().FirstOrDefault(s => s.Id == this.ActiveStoreScopeConfiguration) ?? this.storeService.GetAllStores()[0];
    }
}

namespace Nop.Services.Common
{
    /// <summary>
    /// This stub keeps attributes only in memory, keyed by entity type name, id, key and store;
    /// nopCommerce stores them in the database.
    /// </summary>
    public class GenericAttributeService
    {
        private readonly Dictionary<(string, int, string, int), string> attributes = new();

        public void SaveAttribute(BaseEntity entity, string key, string value, int storeId) =>
            this.attributes[(entity.GetType().Name, entity.Id, key, storeId)] = value;

        public string GetAttribute(BaseEntity entity, string key, int storeId) =>
            this.attributes.GetValueOrDefault((entity.GetType().Name, entity.Id, key, storeId));
    }
}

namespace Nop.Services.Topics
{
    /// <summary>
    /// This stub starts empty and keeps topics in memory, whereas nopCommerce's service reads them
    /// from the database.
    /// </summary>
    public class TopicService
    {
        private readonly List<Topic> topics = new();

        public Topic GetTopicBySystemName(string systemName) =>
            this.topics.FirstOrDefault(t => string.Equals(t.SystemName, systemName, StringComparison.OrdinalIgnoreCase));

        public void InsertTopic(Topic topic) => this.topics.Add(topic);

        public void DeleteTopic(Topic topic) => this.topics.Remove(topic);
    }
}

namespace Nop.Services.Catalog
{
    public class CategoryService
    {
        private readonly List<Category> categories;

        public CategoryService(List<Category> categories) => this.categories = categories;

        public Category GetCategoryById(int categoryId) => this.categories.FirstOrDefault(c => c.Id == categoryId);

        public IList<Category> GetAllCategoriesByParentCategoryId(int parentCategoryId) =>
            this.categories.Where(c => c.ParentCategoryId == parentCategoryId).ToList();
    }

    public class ProductAttributeService
    {
        private readonly List<ProductAttribute> attributes;

        private readonly List<ProductAttributeMapping> mappings;

        private readonly List<ProductAttributeValue> values;

        public ProductAttributeService(List<ProductAttribute> attributes, List<ProductAttributeMapping> mappings, List<ProductAttributeValue> values)
        {
            this.attributes = attributes;
            this.mappings = mappings;
            this.values = values;
        }

        public IList<ProductAttribute> GetAllProductAttributes() => this.attributes;

        public ProductAttribute GetProductAttributeById(int productAttributeId) => this.attributes.FirstOrDefault(a => a.Id == productAttributeId);

        public IList<ProductAttributeMapping> GetProductAttributeMappingsByProductId(int productId) =>
            this.mappings.Where(m => m.ProductId == productId).ToList();

        public IList<ProductAttributeValue> GetProductAttributeValues(int productAttributeMappingId) =>
            this.values.Where(v => v.ProductAttributeMappingId == productAttributeMappingId).ToList();
    }
}

namespace Nop.Services.Media
{
    /// <summary>
    /// This stub declares no members, unlike nopCommerce's picture service.
    /// </summary>
    public interface IPictureService
    {
    }

    public class PictureService : IPictureService
    {
    }
}

namespace Nop.Services.Plugins
{
    public abstract class BasePlugin
    {
        public virtual void Install()
        {
        }

        public virtual void Uninstall()
        {
        }
    }
}
