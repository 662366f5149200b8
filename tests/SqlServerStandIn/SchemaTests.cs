/*
 * Finds every entity type that has an EntityTypeConfiguration in the context's assembly and reads
 * at most one row of each from the database. Failures are collected instead of stopping the test,
 * so one run reports every entity whose table or columns do not match the schema.
 */
using System.Collections.Generic;
using System.Data.Entity.ModelConfiguration;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Context;
using Xunit;

namespace Tests.SqlServerStandIn
{
    /// <summary>schema/schema.sql against the EF model: every configured entity of ParceiroRuralContext reads from it.</summary>
    [Collection("PostgreSQL")]
    public class SchemaTests
    {
        [Fact]
        public void CadaEntidadeDoParceiroRuralContextLeDaTabelaDoSchema()
        {
            // The entity type is the generic argument of each configuration's base class. Distinct
            // drops any type configured more than once.
            var tipos = typeof(ParceiroRuralContext).Assembly.GetTypes()
                .Where(t => t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(EntityTypeConfiguration<>))
                .Select(t => t.BaseType.GetGenericArguments()[0]).Distinct().ToList();
            var falhas = new List<string>();
            using (var ctx = new ParceiroRuralContext())
                foreach (var tipo in tipos)
                {
                    var set = (IQueryable)ctx.Set(tipo).AsNoTracking();
                    // Take(1) is built as an expression because the element type is known only at
                    // run time. Enumerating it sends the query.
                    try { foreach (var _ in set.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Take", new[] { tipo }, set.Expression, Expression.Constant(1)))) { } }
                    catch (System.Exception e) { falhas.Add(tipo.Name + ": " + (e.InnerException?.InnerException ?? e.InnerException ?? e).Message); }
                }
            // Guards against the type scan finding too few configurations, which would let the
            // empty-failures check pass with little tested.
            Assert.True(tipos.Count > 150);
            Assert.Empty(falhas);
        }
    }
}
