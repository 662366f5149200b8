/*
 * Wraps a Proagro filter to report a fixed group name instead of the wrapped one's; when group
 * wrappers are stacked, the outermost one wins.
 */
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Dashboard.Proagros
{
    internal sealed class FiltroDeSeguroProagroGrupoDecorator : FiltroDeSeguroProagroDecorator
    {
        private readonly string _grupo;

        public FiltroDeSeguroProagroGrupoDecorator(FiltroDeSeguroProagro filtro, string grupo)
            : base(filtro)
        {
            _grupo = grupo;
        }

        public override string Grupo()
        {
            return _grupo;
        }
    }
}
