/*
 * Wraps a Proagro filter so it always reports itself as priority, while every other member still
 * comes from the wrapped filter.
 */
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Dashboard.Proagros
{
    internal sealed class FiltroDeSeguroProagroPrioridadeDecorator : FiltroDeSeguroProagroDecorator
    {
        public FiltroDeSeguroProagroPrioridadeDecorator(FiltroDeSeguroProagro filtro) 
            : base(filtro)
        {
        }

        public override bool Prioridade()
        {
            return true;
        }
    }
}
