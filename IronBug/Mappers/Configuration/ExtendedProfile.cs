/*
 * Builds AutoMapper maps through a fluent chain and hooks up after-map methods found by
 * reflection. Map and To both reach MapExpression, which keeps one mapping expression per source
 * and destination pair. So the chain and the reflected after-maps for a pair all add to the same
 * CreateMap result. The base constructor does the reflection before the derived constructor body
 * runs, so after-maps are registered before any Member(...).Ignore() calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using AutoMapper;

namespace IronBug.Mappers.Configuration
{
    /// <summary>
    /// An AutoMapper profile written as Map&lt;A&gt;().To&lt;B&gt;().Member(b => b.X).Ignore(). A method of the derived
    /// profile taking (A source, B destination) and returning nothing is run after each map of A to B.
    /// </summary>
    public abstract class ExtendedProfile : Profile
    {
        /// <summary>
        /// Keyed by the (source, destination) type pair. The values are IMappingExpression of
        /// varying generic types, so they are stored as object and cast back in MapExpression.
        /// </summary>
        private readonly Dictionary<Tuple<Type, Type>, object> _maps = new Dictionary<Tuple<Type, Type>, object>();

        protected ExtendedProfile()
        {
            // DeclaredOnly combined with GetType() scans only methods declared on the most derived
            // class, not those of intermediate base profiles.
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

            // IsSpecialName leaves out accessors and operators. Any other void method with two
            // parameters counts, whatever its name or access.
            foreach (var method in GetType().GetMethods(flags).Where(m => m.ReturnType == typeof(void) && m.GetParameters().Length == 2 && !m.IsSpecialName))
            {
                var types = method.GetParameters().Select(p => p.ParameterType).ToArray();
                // The parameter types are known only at run time, so the generic AfterMapMethod is
                // closed over them by reflection. For void Fix(Order s, OrderDto d) this calls
                // AfterMapMethod<Order, OrderDto>(Fix).
                typeof(ExtendedProfile).GetMethod(nameof(AfterMapMethod), BindingFlags.Instance | BindingFlags.NonPublic)
                    .MakeGenericMethod(types).Invoke(this, new object[] { method });
            }
        }

        private void AfterMapMethod<TSource, TDestination>(MethodInfo method)
        {
            // Each time a mapping of the pair finishes, the reflected method is invoked on this
            // profile with the mapped source and destination.
            MapExpression<TSource, TDestination>().AfterMap((source, destination) => method.Invoke(this, new object[] { source, destination }));
        }

        protected MapFrom<TSource> Map<TSource>()
        {
            return new MapFrom<TSource>(this);
        }

        internal IMappingExpression<TSource, TDestination> MapExpression<TSource, TDestination>()
        {
            var key = Tuple.Create(typeof(TSource), typeof(TDestination));

            // A second CreateMap for the same pair is never made; every caller gets the first
            // expression.
            if (!_maps.TryGetValue(key, out var map))
            {
                _maps[key] = map = CreateMap<TSource, TDestination>();
            }

            return (IMappingExpression<TSource, TDestination>)map;
        }
    }

    public sealed class MapFrom<TSource>
    {
        private readonly ExtendedProfile _profile;

        internal MapFrom(ExtendedProfile profile)
        {
            _profile = profile;
        }

        public MapTo<TSource, TDestination> To<TDestination>()
        {
            // Each To call goes through the profile's cache, so repeated Map<A>().To<B>() chains
            // keep configuring one map.
            return new MapTo<TSource, TDestination>(_profile.MapExpression<TSource, TDestination>());
        }
    }

    public sealed class MapTo<TSource, TDestination>
    {
        internal MapTo(IMappingExpression<TSource, TDestination> expression)
        {
            Expression = expression;
        }

        internal IMappingExpression<TSource, TDestination> Expression { get; }

        public MemberMap<TSource, TDestination, TMember> Member<TMember>(Expression<Func<TDestination, TMember>> member)
        {
            // A new MemberMap is returned each time, and nothing is configured until Ignore is
            // called on it.
            return new MemberMap<TSource, TDestination, TMember>(this, member);
        }
    }

    public sealed class MemberMap<TSource, TDestination, TMember>
    {
        private readonly MapTo<TSource, TDestination> _map;
        private readonly Expression<Func<TDestination, TMember>> _member;

        internal MemberMap(MapTo<TSource, TDestination> map, Expression<Func<TDestination, TMember>> member)
        {
            _map = map;
            _member = member;
        }

        /// <summary>
        /// The member is left out of the map: mapping onto an existing object keeps its value.
        /// </summary>
        public MapTo<TSource, TDestination> Ignore()
        {
            _map.Expression.ForMember(_member, o => o.Ignore());
            // Returning the MapTo lets further Member(...).Ignore() calls chain on the same map.
            return _map;
        }
    }
}
