/*
 * Produces the pre-proposal dashboard for one user. CriarFiltros loads the user and collects the
 * general filter plus the lojista, matriz and agency filter sets. It numbers them from 1 in that
 * order and then drops the invisible ones. ListarFiltros returns that list for the search screen.
 * Gerar groups it by Grupo and turns each filter into a counter whose quantity is a database
 * count. Each public method sets _telaDePesquisa before calling CriarFiltros, because the flag
 * feeds the visibility of the general filter.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Agencia;
using ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Geral;
using ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Lojistas;
using ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Matrizes;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista
{
    internal sealed class GeradorDeDashboardParaPrePropostaDoLojista : IGeradorDeDashboardParaPrePropostaDoLojista
    {
        private readonly IParceiroRuralContext _context;
        private List<FiltroDePrePropostaDoLojista> _filtros = new List<FiltroDePrePropostaDoLojista>();
        private Usuario _usuario;
        /// <summary>
        /// True for the search listing and false for the dashboard; CriarFiltros passes it to the
        /// Visibilidade of the FiltroTodas entry.
        /// </summary>
        private bool _telaDePesquisa;

        public GeradorDeDashboardParaPrePropostaDoLojista(IParceiroRuralContext context)
        {
            _context = context;
        }

        public IEnumerable<FiltroDePrePropostaDoLojista> ListarFiltros(int idUsuario)
        {
            _telaDePesquisa = true;
            CriarFiltros(idUsuario);
            return _filtros;
        }

        public IEnumerable<Painel> Gerar(int idUsuario)
        {
            _telaDePesquisa = false;
            CriarFiltros(idUsuario);
            // The outer query is deferred: panels and their counts are built only when the caller
            // enumerates the result. Each new enumeration runs one count query per filter again.
            return _filtros
               .GroupBy(q => q.Grupo())
               .Select(g => new Painel
                {
                    Grupo = g.Key,
                    Contadores = g
                        .Select(filtro => new Contador { 
                            Quantidade = _context
                                .PrePropostasDoLojista
                                .Where(filtro.Predicate())
                                .AsNoTracking()
                                .Count(),
                            Prioridade = filtro.Prioridade(),
                            Texto = filtro.Texto(), 
                            Link = "PrePropostaDoLojista/Index?" + Params(filtro), 
                            Aba = filtro.Aba(),
                        })
                        .ToList()
                });
        }

        /// <summary>
        /// Joins non-null key/value pairs as key=value separated by '&amp;'. With only IdFiltro
        /// present and an Id of 3, the text is "IdFiltro=3", so the link becomes
        /// "PrePropostaDoLojista/Index?IdFiltro=3".
        /// </summary>
        private static string Params(FiltroDePrePropostaDoLojista filtro)
        {
            var query = new StringBuilder();
            var filters = new Dictionary<string, object>
            {
                { "IdFiltro", filtro.Id },
            };

            foreach (var filter in filters.Where(param => param.Value != null))
                query.AppendFormat("&{0}={1}", filter.Key, filter.Value);

            // Strips the '&' written before the first pair; this needs at least one pair to have
            // been appended.
            query.Remove(0, 1);
 
            return query.ToString();
        }

        private void CriarFiltros(int idUsuario)
        {
            // Filters are built into a new list on each call, so calling this twice on one
            // instance does not add them again.
            _filtros = new List<FiltroDePrePropostaDoLojista>();
            // Find returns null when no user has this id, and that null is then handed to every
            // filter set below.
            _usuario = _context.Usuarios.Find(idUsuario);

            _filtros.Add(new FiltroTodas()
                .LojistaCriador(_usuario)
                .Visibilidade(_telaDePesquisa)
                .Grupo("Geral"));
            _filtros.AddRange(new FiltrosLojista(_usuario));
            _filtros.AddRange(new FiltrosMatriz(_usuario));
            _filtros.AddRange(new FiltrosAgencia(_usuario));
            
            // Ids are assigned before invisible filters are removed, so the same filter gets the
            // same id in ListarFiltros and Gerar for the same user. For example, with the general
            // filter plus eight lojista filters, ids run 1 to 9 even if the first is later
            // dropped.
            var identificador = 0;
            foreach (var filtro in _filtros)
            {
                filtro.Id = ++identificador;
            }

            _filtros = _filtros
                .Where(q => q.Visivel())
                .ToList();
        }
    }
}
