namespace IronBug.Mappers
{
    /// <summary>
    /// Entry of the fluent mapping: AutoMapperHelper.Map(x).To&lt;T&gt;() or x.Map().To&lt;T&gt;().
    /// </summary>
    public static class AutoMapperHelper
    {
        public static MappingSource<TSource> Map<TSource>(this TSource source)
        {
            return new MappingSource<TSource>(source);
        }
    }

    /// <summary>
    /// An object about to be mapped; its runtime type is the source type of the map.
    /// </summary>
    public sealed class MappingSource<TSource>
    {
        private readonly TSource _source;

        internal MappingSource(TSource source)
        {
            _source = source;
        }

        /// <summary>
        /// A new TDestination with the source's values; null source gives default.
        /// </summary>
        public TDestination To<TDestination>()
        {
            if (_source == null)
            {
                return default(TDestination);
            }

            var service = (AutoMapperService)AutoMapperService.Instance;
            service.Ensure(_source.GetType(), typeof(TDestination), true);

            return (TDestination)service.Mapper.Map(_source, _source.GetType(), typeof(TDestination));
        }

        /// <summary>
        /// Copies the source's values onto an existing destination (members the map ignores stay as they are).
        /// </summary>
        public TDestination To<TDestination>(TDestination destination)
        {
            var service = (AutoMapperService)AutoMapperService.Instance;
            service.Ensure(_source.GetType(), destination.GetType(), true);

            return (TDestination)service.Mapper.Map(_source, destination, _source.GetType(), destination.GetType());
        }
    }
}
