/*
 * Registry of type pairs for AutoMapper. The mapper is built lazily from all registered pairs and
 * then cached, and a lock on Maps guards both the set and the cached mapper.
 */
using AutoMapper;

namespace ObneRia.Nop.Framework.AutoMapper
{
    public static class AutoMapperConfiguration7Spikes
    {
        private static readonly HashSet<(Type, Type)> Maps = new HashSet<(Type, Type)>();

        private static IMapper mapper;

        private static IMapper Mapper
        {
            get
            {
                lock (Maps)
                {
                    return mapper ??= new MapperConfiguration(configuration =>
                    {
                        foreach (var (source, destination) in Maps)
                        {
                            // ReverseMap lets one registration serve both directions.
                            configuration.CreateMap(source, destination).ReverseMap();
                        }
                    }).CreateMapper();
                }
            }
        }

        public static void CreateMap(Type source, Type destination)
        {
            lock (Maps)
            {
                if (Maps.Add((source, destination)))
                {
                    // Only a new pair drops the cached mapper, so the next use rebuilds it with
                    // that pair included.
                    mapper = null;
                }
            }
        }

        public static TDestination MapTo<TSource, TDestination>(TSource source) => Mapper.Map<TSource, TDestination>(source);

        public static TDestination MapTo<TSource, TDestination>(TSource source, TDestination destination) => Mapper.Map(source, destination);
    }
}
