/*
 * Wraps a Proagro filter to show a fixed text. Its predicate, group, tab, priority and visibility
 * still come from the wrapped filter.
 */
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Dashboard.Proagros
{
    internal sealed class FiltroDeSeguroProagroTextoDecorator : FiltroDeSeguroProagroDecorator
    {
        private readonly string _texto;

        public FiltroDeSeguroProagroTextoDecorator(FiltroDeSeguroProagro filtro, string texto) 
            : base(filtro)
        {
            _texto = texto;
        }

        public override string Texto()
        {
            return _texto;
        }
    }
}
