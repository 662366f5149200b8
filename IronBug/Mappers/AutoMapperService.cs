/*
 * Maintains one static AutoMapper configuration that grows as unmapped type pairs are requested.
 * Initialize stores the profiles and rebuilds. Ensure walks a pair and the member pairs its map
 * needs breadth-first, recording each pair that has no map and rebuilding the whole configuration
 * to include it. Build replays the profiles, then the recorded pairs, and gives every map without
 * a custom expression the key conversion from Key. All shared state is changed under Lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;

namespace IronBug.Mappers
{
    /// <summary>
    /// The application's one AutoMapper configuration: the profiles given to Initialize plus, as in the AutoMapper
    /// versions the code was written for, a map created on first use for every pair of types asked for that no
    /// profile maps (and for the member types that pair needs, also of a profile's map). Members map by AutoMapper's
    /// name conventions; a related entity asked for as a simple value is its key Id, and a key asked for as an entity
    /// is that entity with the Id (e.g. AnexoViewModel.HistoricoDeAnexos, int[], from and to Anexo.HistoricoDeAnexos).
    /// </summary>
    public sealed class AutoMapperService : IAutoMapperService
    {
        private static readonly object Lock = new object();
        private static Action<IMapperConfigurationExpression> _configure = c => { };
        /// <summary>
        /// Pairs mapped on first use, in the order found, replayed by every Build.
        /// </summary>
        private static readonly List<TypePair> CreatedOnUse = new List<TypePair>();
        /// <summary>
        /// Pairs already walked by Ensure; this stops repeated work and cycles between types that
        /// reference each other.
        /// </summary>
        private static readonly HashSet<TypePair> Ensured = new HashSet<TypePair>();
        private static MapperConfiguration _configuration;

        private AutoMapperService()
        {
            Mapper = new Mapper(new OnUseConfigurationProvider(this));
        }

        public static IAutoMapperService Instance { get; } = new AutoMapperService();

        public IMapper Mapper { get; }

        /// <summary>
        /// Builds lazily when Initialize has not run yet.
        /// </summary>
        internal MapperConfiguration Configuration => _configuration ?? Build();

        public static void Initialize(Action<IMapperConfigurationExpression> configure)
        {
            lock (Lock)
            {
                _configure = configure;
                // Pairs recorded under the previous profiles are dropped, so they are found again
                // against the new configuration.
                CreatedOnUse.Clear();
                Ensured.Clear();
                Build();
            }
        }

        private static MapperConfiguration Build()
        {
            // Snapshot taken before the lambda runs, so the configuration uses the pairs known at
            // this call.
            var pairs = CreatedOnUse.ToArray();

            return _configuration = new MapperConfiguration(c =>
            {
                _configure(c);
                foreach (var pair in pairs)
                {
                    c.CreateMap(pair.SourceType, pair.DestinationType);
                }

                // A map with its own custom expression keeps it; Key returns null for pairs that
                // are neither entity-to-key nor key-to-entity, leaving those maps unchanged.
                c.ForAllMaps((map, _) => map.CustomMapExpression = map.CustomMapExpression ?? Key(map.SourceType, map.DestinationType));
                // LINQ to Entities builds no arrays: a query projection (ProjectTo) leaves array members out unless expanded.
                c.ForAllPropertyMaps(p => p.DestinationType.IsArray && !IsSimple(p.DestinationType), (p, o) => o.ExplicitExpansion());
            });
        }

        /// <summary>
        /// Makes sure the configuration maps source to destination (creating the maps that are missing).
        /// </summary>
        internal void Ensure(Type source, Type destination, bool evenWhenAssignable)
        {
            lock (Lock)
            {
                var pending = new Queue<TypePair>();
                Add(pending, source, destination, evenWhenAssignable);

                while (pending.Count > 0)
                {
                    var pair = pending.Dequeue();
                    // A pair already walked is skipped, even if it was queued again through
                    // another member.
                    if (!Ensured.Add(pair))
                    {
                        continue;
                    }

                    var typeMap = Configuration.FindTypeMapFor(pair);
                    if (typeMap == null)
                    {
                        // Every missing pair rebuilds the entire configuration, since a built
                        // MapperConfiguration takes no new maps.
                        CreatedOnUse.Add(pair);
                        typeMap = Build().FindTypeMapFor(pair);
                    }

                    // Members a map ignores, or that have no source, add no pairs.
                    foreach (var member in (typeMap?.PropertyMaps ?? new PropertyMap[0]).Where(p => !p.Ignored && p.SourceType != null))
                    {
                        Add(pending, member.SourceType, member.DestinationType, false);
                    }
                }
            }
        }

        private void Add(Queue<TypePair> pending, Type source, Type destination, bool evenWhenAssignable)
        {
            // EF dynamic proxies derive from the entity type, so the pair is made for the entity
            // itself.
            source = Unproxied(source);

            // Simple types need no map of their own except when Key converts between an entity and
            // its Id.
            if (source == null || destination == null || (IsSimple(source) || IsSimple(destination)) && Key(source, destination) == null)
            {
                return;
            }

            // Assignable member types are copied as they are; only the top-level call from To
            // forces a map between them.
            if (!evenWhenAssignable && destination.IsAssignableFrom(source))
            {
                return;
            }

            var sourceItem = ItemType(source);
            var destinationItem = ItemType(destination);

            // Collections map item by item, e.g. List<Anexo> to AnexoViewModel[] walks Anexo to
            // AnexoViewModel; a collection paired with a non-collection adds nothing.
            if (sourceItem != null || destinationItem != null)
            {
                if (sourceItem != null && destinationItem != null)
                {
                    Add(pending, sourceItem, destinationItem, false);
                }

                return;
            }

            pending.Enqueue(new TypePair(source, destination));
        }

        private static LambdaExpression Key(Type source, Type destination)
        {
            // Id is looked up only when exactly one side is simple, on the other side's type.
            var id = IsSimple(source) == IsSimple(destination) ? null : (IsSimple(source) ? destination : source).GetProperty("Id");
            var value = Expression.Parameter(source);

            // Entity to key: x => x == null ? default : (TDestination)x.Id, so a null Anexo
            // becomes 0 for an int.
            if (id != null && !source.IsValueType && destination.IsValueType && destination.IsAssignableFrom(id.PropertyType))
            {
                var key = Expression.Convert(Expression.Property(value, id), destination);
                return Expression.Lambda(Expression.Condition(Expression.Equal(value, Expression.Constant(null, source)), Expression.Default(destination), key), value);
            }

            // Key to entity: x => new TDestination { Id = x }, e.g. 5 becomes an entity with Id 5
            // and every other member at its default.
            return id != null && id.CanWrite && id.PropertyType.IsAssignableFrom(source) && destination.GetConstructor(Type.EmptyTypes) != null
                ? Expression.Lambda(Expression.MemberInit(Expression.New(destination), Expression.Bind(id, Expression.Convert(value, id.PropertyType))), value)
                : null;
        }

        private static Type Unproxied(Type type)
        {
            return type != null && type.Namespace == "System.Data.Entity.DynamicProxies" ? type.BaseType : type;
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;

            // Nullable types count by their underlying type; byte[] counts as simple, so it is
            // neither walked as a collection nor given explicit expansion.
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(object)
                   || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid)
                   || type == typeof(byte[]);
        }

        private static Type ItemType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }

            // Takes the type's first IEnumerable<> interface, so a dictionary's item type is its
            // KeyValuePair.
            var enumerable = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? type
                : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));

            return enumerable?.GetGenericArguments()[0];
        }
    }
}
