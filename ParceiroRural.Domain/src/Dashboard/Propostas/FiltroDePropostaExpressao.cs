/*
 * Decorator that narrows the wrapped proposal filter with an extra condition and leaves every
 * other member as the wrapped filter returns it.
 */
using ParceiroRural.Domain.Propostas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas
{
    internal sealed class FiltroDePropostaExpressao : FiltroDePropostaDecorator
    {
        readonly Expression<Func<Proposta, bool>> _expression;

        public FiltroDePropostaExpressao(FiltroDeProposta filtroDeProposta, Expression<Func<Proposta, bool>> expression) : base(filtroDeProposta)
        {
            _expression = expression;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // A proposal must satisfy both the inner predicate and this expression, so stacking
            // several of these keeps adding conditions.
            return LinqKit.PredicateBuilder.And(base.Predicate(), _expression);
        }
    }
}
