/*
 * Fixes a wrapped filter's search-screen flag; when it is true, Dashboard leaves the filter out.
 */
namespace TelroZa.Dashboard.Decoradores
{
    internal sealed class TrocarTelaPesquisa<T> : FiltroDecorado<T>
    {
        public TrocarTelaPesquisa
        (
            IFiltro<T> filtro,
            bool telaPesquisa
        ) : base(filtro)
        {
            TelaPesquisa = telaPesquisa;
        }

        public override bool TelaPesquisa { get; }
    }
}
