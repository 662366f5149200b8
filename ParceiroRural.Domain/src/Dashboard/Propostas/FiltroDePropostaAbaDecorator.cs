/*
 * Decorator that overrides only Aba and returns the tab name given at construction. All other
 * members are left to the FiltroDePropostaDecorator base.
 */
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas
{
    internal sealed class FiltroDePropostaAbaDecorator : FiltroDePropostaDecorator
    {
        private readonly string _aba;

        public FiltroDePropostaAbaDecorator(FiltroDeProposta filtroDeProposta, string aba) : base(filtroDeProposta)
        {
            _aba = aba;
        }

        public override string Aba()
        {
            return _aba;
        }
    }
}
