/*
 * Base dependency registrar. Register adds GenericAttributeHelper as the IGenericAttributeHelper
 * singleton, then has the subclass record model maps through CreateMvcModelMap into
 * AutoMapperConfiguration7Spikes. The host runs this during service setup, before any mapping
 * takes place.
 */
using Microsoft.Extensions.DependencyInjection;
using Nop.Core.Infrastructure.DependencyManagement;
using ObneRia.Nop.Framework.AutoMapper;
using ObneRia.Nop.Framework.Helpers;

namespace ObneRia.Nop.Framework.DependancyRegistrar
{
    public abstract class BaseDependancyRegistrar7Spikes : IDependencyRegistrar
    {
        public virtual void Register(IServiceCollection services)
        {
            services.AddSingleton<IGenericAttributeHelper, GenericAttributeHelper>();
            this.CreateModelMappings();
        }

        protected abstract void CreateModelMappings();

        protected void CreateMvcModelMap<TModel, TEntity>() => AutoMapperConfiguration7Spikes.CreateMap(typeof(TModel), typeof(TEntity));
    }
}
