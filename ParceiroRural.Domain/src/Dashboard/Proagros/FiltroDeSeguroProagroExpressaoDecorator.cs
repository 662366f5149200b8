/*
 * Narrows a wrapped Proagro filter by joining its predicate with an extra expression through
 * LinqKit's And, so a record must satisfy both. Each stacked layer adds one more condition.
 */
using System;
using System.Linq.Expressions;
using LinqKit;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Dashboard.Proagros
{
    internal sealed class FiltroDeSeguroProagroExpressaoDecorator : FiltroDeSeguroProagroDecorator
    {
        private readonly Expression<Func<SeguroProagro, bool>> _expression;

        public FiltroDeSeguroProagroExpressaoDecorator(FiltroDeSeguroProagro filtro, Expression<Func<SeguroProagro, bool>> expression)
            : base(filtro)
        {
            _expression = expression;
        }

        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return base.Predicate().And(_expression);
        }
    }
}
