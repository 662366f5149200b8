/*
 * Builds the proagro dashboard panels and the search-screen filter list from the same role-based
 * set of filters. Each public method first sets the search-screen flag and then rebuilds the
 * filters for the given user; the flag controls whether the general filters are visible. Gerar
 * groups the filters by group name. For each filter it counts the matching insurances in the
 * database and builds a link that carries the filter's id.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Dashboard.Proagros
{
    internal sealed class GeradorDeDashboardParaSeguroProagro : IGeradorDeDashboardParaSeguroProagro
    {
        private readonly IParceiroRuralContext _context;
        private List<FiltroDeSeguroProagro> _filtros = new List<FiltroDeSeguroProagro>();
        private Contas.Usuario _usuario;
        /// <summary>
        /// Each public method sets this before calling CriarFiltros, which passes it to the
        /// visibility of the all, finalized and cancelled filters.
        /// </summary>
        private bool _telaDePesquisa;

        public GeradorDeDashboardParaSeguroProagro(IParceiroRuralContext context)
        {
            _context = context;
        }

        public IEnumerable<FiltroDeSeguroProagro> ListarFiltros(int idUsuario)
        {
            _telaDePesquisa = true;
            CriarFiltros(idUsuario);
            return _filtros;
        }

        public IEnumerable<Painel> Gerar(int idUsuario)
        {
            _telaDePesquisa = false;
            CriarFiltros(idUsuario);
                
            // The result is lazy: groups and counts are computed only when the caller enumerates
            // it, with one database count per filter. Every new enumeration runs the counts again.
            return _filtros
                .GroupBy(q => q.Grupo())
                .Select(g => new Painel
                {
                    Grupo = g.Key,
                    Contadores = g.Select(filtro => new Contador
                    {
                        Quantidade = _context.SegurosProagro.Where(filtro.Predicate()).AsNoTracking().Count(),
                        Prioridade = filtro.Prioridade(),
                        Texto = filtro.Texto(),
                        Link = $"SeguroProagro/Index?{Params(filtro)}",
                        Aba = filtro.Aba()
                    }).ToList()
                });
        }

        /// <summary>
        /// Joins the non-null parameters as key=value pairs. For a filter with Id 3 it returns
        /// "IdFiltro=3".
        /// </summary>
        private static string Params(FiltroDeSeguroProagro filtro)
        {
            var sb = new StringBuilder();

            var values = new Dictionary<string, object>
            {
                { "IdFiltro", filtro.Id }
            };

            foreach (var item in values.Where(param => param.Value != null))
            {
                sb.AppendFormat("&{0}={1}", item.Key, item.Value);
            }

            // Removes the leading '&' that was written before the first pair.
            sb.Remove(0, 1);

            return sb.ToString();
        }

        /// <summary>
        /// Filters are built into a new list on each call, so calling this twice on the same
        /// instance does not add any filter again.
        /// </summary>
        private void CriarFiltros(int idUsuario)
        {
            _filtros = new List<FiltroDeSeguroProagro>();
            _usuario = _context.Usuarios.Find(idUsuario);
            _filtros.Add(new Proagros.Geral.FiltroTodos().Visibilidade(_telaDePesquisa).Grupo("Geral"));
            _filtros.AddRange(new Proagros.Sureg.FiltrosSureg(_usuario));
            _filtros.AddRange(new Proagros.Agencia.FiltrosAgencia(_usuario));
            _filtros.AddRange(new Proagros.Tecnico.FiltrosTecnico(_usuario));
            _filtros.Add(new Proagros.Sureg.FiltroFinalizado().Visibilidade(_telaDePesquisa).Grupo("Geral"));
            _filtros.Add(new Proagros.Geral.FiltroCancelado().Visibilidade(_telaDePesquisa).Grupo("Geral"));

            var id = 0;

            foreach (var item in _filtros)
            {
                // Ids are numbered from 1 before invisible filters are removed. A filter therefore
                // keeps the same id on the search screen and on the dashboard, even when the flag
                // hides some filters. For example, FiltroTodos always gets 1.
                item.Id = ++id;
            }

            _filtros = _filtros.Where(q => q.Visivel()).ToList();
        }
    }
}
