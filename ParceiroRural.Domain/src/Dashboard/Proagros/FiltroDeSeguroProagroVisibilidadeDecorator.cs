/*
 * Wraps a Proagro filter so its visibility is the flag fixed at construction, replacing whatever
 * the wrapped filter reports. All other members pass through.
 */
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Dashboard.Proagros
{
    internal sealed class FiltroDeSeguroProagroVisibilidadeDecorator : FiltroDeSeguroProagroDecorator
    {
        private readonly bool _visibilidade;

        public FiltroDeSeguroProagroVisibilidadeDecorator(FiltroDeSeguroProagro filtro, bool visibilidade) 
            : base(filtro)
        {
            _visibilidade = visibilidade;
        }

        public override bool Visivel()
        {
            return _visibilidade;
        }
    }
}
