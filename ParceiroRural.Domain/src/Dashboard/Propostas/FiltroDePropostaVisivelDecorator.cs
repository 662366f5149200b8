/*
 * Decorator that overrides only Visivel and returns the flag given at construction. This lets the
 * Visibilidade helper show or hide a filter without changing its predicate.
 */
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas
{
    internal sealed class FiltroDePropostaVisivelDecorator : FiltroDePropostaDecorator
    {
        private readonly bool _visivel;

        public FiltroDePropostaVisivelDecorator(FiltroDeProposta filtroDeProposta, bool visivel) : base(filtroDeProposta)
        {
            _visivel = visivel;
        }

        public override bool Visivel()
        {
            return _visivel;
        }
    }
}
