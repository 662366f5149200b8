/*
 * Fixes a wrapped filter's priority flag to the given value, and the other members come from the
 * inner filter.
 */
namespace TelroZa.Dashboard.Decoradores
{
    internal sealed class TrocarPrioridadeFiltro<T> : FiltroDecorado<T>
    {
        public TrocarPrioridadeFiltro
        (
            IFiltro<T> filtro,
            bool prioridade
        ) : base(filtro)
        {
            Prioridade = prioridade;
        }

        public override bool Prioridade { get; }
    }
}
