/*
 * Builds the simplified-renewal dashboard for one user. CriarFiltros loads the user, takes the
 * filters from the creator builder, numbers them and drops invisible ones into _filtros. Gerar
 * groups those filters into panels and counts the matching renewals per filter, while
 * ListarFiltros returns them for a listing. Each public call rebuilds _filtros, so a later call
 * replaces what an earlier one left there.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Dashboard.RenovacoesSimplificadas
{
    internal sealed class GeradorDeDashboardParaRenovacaoSimplificada : IGeradorDeDashboardParaRenovacaoSimplificada
    {
        private readonly IParceiroRuralContext _context;
        private Usuario _usuario;
        /// <summary>
        /// Replaced by every CriarFiltros call and read by the public methods right after it.
        /// </summary>
        private List<FiltroDeRenovacaoSimplificada> _filtros = new List<FiltroDeRenovacaoSimplificada>();

        public GeradorDeDashboardParaRenovacaoSimplificada(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Outer panels are produced lazily, so the counts hit the database only when the caller
        /// enumerates the result, and again on each enumeration.
        /// </summary>
        public IEnumerable<Painel> Gerar(int idUsuario)
        {
            CriarFiltros(idUsuario);
            return _filtros.GroupBy(q => q.Grupo())
                           .Select(g => new Painel
                                        {
                                            Grupo = g.Key,
                                            Contadores = g.Select(filtro =>
                                             {
                                                // One Count query per filter, run without change
                                                // tracking since only the number is needed.
                                                var count = _context.RenovacoesSimplificadas.Where(filtro.Predicate()).AsNoTracking().Count();
                                                return new Contador
                                                        {
                                                            Quantidade = count,
                                                            Prioridade = filtro.Prioridade(),
                                                            Texto = filtro.Texto(),
                                                            Link = $@"RenovacaoSimplificada/Index?{Params(filtro)}",
                                                            Aba = filtro.Aba()
                                                        };
                                                
                                            }).ToList()
                                        });
        }

        /// <summary>
        /// Same scheme as the proposal dashboard: the int id is never null, so the leading '&amp;'
        /// always exists. For Id 1, "&amp;IdFiltro=1" becomes "IdFiltro=1".
        /// </summary>
        private static string Params(FiltroDeRenovacaoSimplificada filtro)
        {
            var sb = new StringBuilder();
            var pares = new Dictionary<string, object>
                        {
                            {
                                "IdFiltro", filtro.Id
                            },
                        };

            foreach (var par in pares.Where(param => param.Value != null))
            {
                sb.AppendFormat(@"&{0}={1}", par.Key, par.Value);
            }

            sb.Remove(0, 1);

            return sb.ToString();
        }

        public IEnumerable<FiltroDeRenovacaoSimplificada> ListarFiltros(int idUsuario)
        {
            CriarFiltros(idUsuario);
            return _filtros;
        }

        private void CriarFiltros(int idUsuario)
        {
            // The user must exist, because the creator builder calls methods on it.
            _usuario = _context.Usuarios.Find(idUsuario);

            _filtros = new List<FiltroDeRenovacaoSimplificada>(new FiltrosCriadorProposta(_usuario).Filtros());

            // Numbering precedes the visibility cut, so the ids follow the builder's order in the
            // full list and hiding a filter leaves a gap.
            var id = 0;
            foreach (var filtro in _filtros)
            {
                filtro.Id = ++id;
            }

            _filtros = _filtros.Where(q => q.Visivel()).ToList();
        }
    }
}
