/*
 * Gives a wrapped filter a fixed group name, and the other members still come from the inner
 * filter.
 */
namespace TelroZa.Dashboard.Decoradores
{
    internal sealed class TrocarGrupoFiltro<T> : FiltroDecorado<T>
    {
        public TrocarGrupoFiltro
        (
            IFiltro<T> filtro,
            string grupo
        ) : base(filtro)
        {
            Grupo = grupo;
        }

        public override string Grupo { get; }
    }
}
