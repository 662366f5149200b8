/*
 * Wraps the configuration that AutoMapperService holds and forwards every IConfigurationProvider
 * and IExpressionBuilder member to it. Only the two entry points first call the service's Ensure
 * with the pair. These are GetExecutionPlan for in-memory mapping, passing false, and
 * GetMapExpression for ProjectTo, passing true. Mappers created here are built over this wrapper,
 * so their map calls come back through GetExecutionPlan.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using AutoMapper;
using AutoMapper.Features;
using AutoMapper.QueryableExtensions;

namespace IronBug.Mappers
{
    /// <summary>
    /// The configuration the service's mapper and ProjectTo see: the current AutoMapper configuration, where each
    /// mapping or projection first makes sure its pair of types is mapped.
    /// </summary>
    internal sealed class OnUseConfigurationProvider : IConfigurationProvider, IExpressionBuilder
    {
        /// <summary>
        /// The service is both the source of Current and the target of Ensure; this provider keeps
        /// no configuration of its own.
        /// </summary>
        private readonly AutoMapperService _service;

        public OnUseConfigurationProvider(AutoMapperService service)
        {
            _service = service;
        }

        /// <summary>
        /// Read on every access rather than stored, so a call made after Ensure uses whatever
        /// configuration the service holds at that moment.
        /// </summary>
        private IConfigurationProvider Current => _service.Configuration;

        public Func<TSource, TDestination, ResolutionContext, TDestination> GetExecutionPlan<TSource, TDestination>(MapRequest mapRequest)
        {
            // The request's runtime types are passed, not TSource and TDestination, so an object
            // passed as its base type is ensured under its real type.
            _service.Ensure(mapRequest.RuntimeTypes.SourceType, mapRequest.RuntimeTypes.DestinationType, false);
            return Current.GetExecutionPlan<TSource, TDestination>(mapRequest);
        }

        /// <summary>
        /// Returning this sends the projection path to GetMapExpression here instead of straight to
        /// the current configuration's builder.
        /// </summary>
        public IExpressionBuilder ExpressionBuilder => this;

        public LambdaExpression[] GetMapExpression(Type sourceType, Type destinationType, object parameters, MemberInfo[] membersToExpand)
        {
            // Ensure runs before the lookup so that the pair is in place when the expression is
            // built.
            _service.Ensure(sourceType, destinationType, true);
            return Current.ExpressionBuilder.GetMapExpression(sourceType, destinationType, parameters, membersToExpand);
        }

        /// <summary>
        /// The inner CreateMapExpression overloads forward without Ensure; only the outer
        /// GetMapExpression checks the requested pair.
        /// </summary>
        public LambdaExpression[] CreateMapExpression(ExpressionRequest request, IDictionary<ExpressionRequest, int> typePairCount, LetPropertyMaps letPropertyMaps)
            => Current.ExpressionBuilder.CreateMapExpression(request, typePairCount, letPropertyMaps);

        public Expression CreateMapExpression(ExpressionRequest request, Expression instanceParameter, IDictionary<ExpressionRequest, int> typePairCount, LetPropertyMaps letPropertyMaps)
            => Current.ExpressionBuilder.CreateMapExpression(request, instanceParameter, typePairCount, letPropertyMaps);

        public TypeMap[] GetAllTypeMaps() => Current.GetAllTypeMaps();
        public TypeMap FindTypeMapFor(Type sourceType, Type destinationType) => Current.FindTypeMapFor(sourceType, destinationType);
        public TypeMap FindTypeMapFor(TypePair typePair) => Current.FindTypeMapFor(typePair);
        public TypeMap FindTypeMapFor<TSource, TDestination>() => Current.FindTypeMapFor<TSource, TDestination>();
        public TypeMap ResolveTypeMap(Type sourceType, Type destinationType) => Current.ResolveTypeMap(sourceType, destinationType);
        public TypeMap ResolveTypeMap(TypePair typePair) => Current.ResolveTypeMap(typePair);
        public void AssertConfigurationIsValid() => Current.AssertConfigurationIsValid();
        public void AssertConfigurationIsValid(TypeMap typeMap) => Current.AssertConfigurationIsValid(typeMap);
        public void AssertConfigurationIsValid(string profileName) => Current.AssertConfigurationIsValid(profileName);
        public void AssertConfigurationIsValid<TProfile>() where TProfile : Profile, new() => Current.AssertConfigurationIsValid<TProfile>();
        public IEnumerable<IObjectMapper> GetMappers() => Current.GetMappers();
        public Features<IRuntimeFeature> Features => Current.Features;
        public IObjectMapper FindMapper(TypePair types) => Current.FindMapper(types);
        public Func<Type, object> ServiceCtor => Current.ServiceCtor;
        public bool EnableNullPropagationForQueryMapping => Current.EnableNullPropagationForQueryMapping;
        public int MaxExecutionPlanDepth => Current.MaxExecutionPlanDepth;
        public IEnumerable<IExpressionResultConverter> ResultConverters => Current.ResultConverters;
        public IEnumerable<IExpressionBinder> Binders => Current.Binders;
        public int RecursiveQueriesMaxDepth => Current.RecursiveQueriesMaxDepth;
        /// <summary>
        /// The mapper is given this wrapper, not Current, so its mappings keep passing through the
        /// Ensure in GetExecutionPlan.
        /// </summary>
        public IMapper CreateMapper() => new Mapper(this);
        public IMapper CreateMapper(Func<Type, object> serviceCtor) => new Mapper(this, serviceCtor);
        public void CompileMappings() => Current.CompileMappings();
        public void RegisterTypeMap(TypeMap typeMap) => Current.RegisterTypeMap(typeMap);
        public IEnumerable<TypeMap> GetIncludedTypeMaps(IEnumerable<TypePair> includedTypes) => Current.GetIncludedTypeMaps(includedTypes);
        public LambdaExpression BuildExecutionPlan(Type sourceType, Type destinationType) => Current.BuildExecutionPlan(sourceType, destinationType);
        public LambdaExpression BuildExecutionPlan(MapRequest mapRequest) => Current.BuildExecutionPlan(mapRequest);
    }
}
