/*
 * Counts, for one user, the rows of table T that match each dashboard filter, and groups the
 * counts by group name. The constructor keeps only filters that are not for the search screen and
 * that are visible to the user. It runs all counts at once inside one data context, and closes the
 * context before anyone enumerates. Enumeration only returns the stored groups.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TelroZa.Context;

namespace TelroZa.Dashboard
{
    internal sealed class Dashboard<T> : IDashboard where T : class
    {
        private readonly IList<IGrouping<string, IDashboardItem>> _itens;

        public Dashboard
        (
            Usuario usuario,
            IFiltros<T> filtros
        )
        {
            // This query is lazy, so the visibility checks run when ToList runs below, while the
            // context is still open.
            IEnumerable<IFiltroItem<T>> filtrosVisiveis = filtros.Where(f => !f.TelaPesquisa && f.VisivelPara(usuario));

            using (var db = BancoDados.GetDataContext())
            {
                db.ObjectTrackingEnabled = false;
                // Each filter sends its own Count query built from its per-user expression, and
                // ToList forces every query before the context is disposed.
                var itens = filtrosVisiveis
                    .Select
                    (
                        f => new DashboardItem
                        {
                            IdFiltro = f.Id,
                            Grupo = f.Grupo,
                            Descricao = f.Descricao,
                            Prioridade = f.Prioridade,
                            Quantidade = db.GetTable<T>().Where(f.GetExpressao(usuario)).Count()
                        }
                    )
                    .ToList<IDashboardItem>();
                // Groups come out in the order their first item appears, and items with a null
                // Grupo form one group with a null key.
                _itens = itens
                    .GroupBy(i => i.Grupo)
                    .ToList();
            }
        }

        public IEnumerator<IGrouping<string, IDashboardItem>> GetEnumerator() => _itens.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal sealed class DashboardItem : IDashboardItem
    {
        public int IdFiltro { get; set; }

        public bool Prioridade { get; set; }

        public int Quantidade { get; set; }

        public string Grupo { get; set; }

        public string Descricao { get; set; }
    }
}
