/*
 * Builds the resale dashboard and the filter list for the search screen. CriarFiltros loads the
 * user, adds the seller set and/or the collaborator set, numbers the filters from 1 and drops the
 * invisible ones. ListarFiltros runs it with the search-screen flag on, so the "all" filters stay.
 * Gerar runs it with the flag off and turns each remaining filter into a counter with a link,
 * grouped into panels by Grupo. Each public call overwrites the instance fields.
 */
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda;
using ParceiroRural.Domain.Dashboard.Revendas.UnidadesAtendimento;
using ParceiroRural.Domain.Helpers;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;

namespace ParceiroRural.Domain.Dashboard.Revendas
{
    internal class GeradorDeDashboardRevenda : IGeradorDeDashboardRevenda
    {
        private readonly IParceiroRuralContext _context;
        private Usuario _usuario;
        private List<FiltroDeRevenda> _filtros;
        private bool _telaDePesquisa;

        public GeradorDeDashboardRevenda(IParceiroRuralContext context)
        {
            _context = context;
            _filtros = new List<FiltroDeRevenda>();
        }

        public IEnumerable<FiltroDeRevenda> ListarFiltros(int idUsuario)
        {
            _telaDePesquisa = true;
            CriarFiltros(idUsuario);

            return _filtros;
        }

        public IEnumerable<Painel> Gerar(int idUsuario)
        {
            _telaDePesquisa = false;
            CriarFiltros(idUsuario);

            // The result is a deferred query: grouping, and one database Count per filter, happen
            // only when the caller enumerates it, and enumerating it again repeats the counts.
            return _filtros.GroupBy(q => q.Grupo())
                .Select(g => new Painel()
                {
                    Grupo = g.Key,
                    Contadores = g.Select(filtro =>
                        new Contador()
                        {
                            Quantidade = _context.Revendas.Where(filtro.Predicate()).AsNoTracking().Count(),
                            Prioridade = filtro.Prioridade(),
                            Texto = filtro.Texto(),
                            Link = $"Revenda/Index?{Params(filtro)}",
                            Aba = filtro.Aba()
                        }
                    ).ToList()
                });
        }

        /// <summary>
        /// Builds the link's query string from a key/value map, skipping null values.
        /// </summary>
        private static string Params(FiltroDeRevenda filtro)
        {
            var builder = new StringBuilder();

            var dictionary = new Dictionary<string, object>
            {
                { "IdFiltro", filtro.Id },
            };

            foreach (var param in dictionary.Where(param => param.Value != null))
                builder.AppendFormat("&{0}={1}", param.Key, param.Value);

            // Drops the leading '&'. IdFiltro is a boxed int and is never null, so there is always
            // one entry to remove it from. Example: Id 3 gives "IdFiltro=3", so the link is
            // "Revenda/Index?IdFiltro=3".
            builder.Remove(0, 1);

            return builder.ToString();
        }

        private void CriarFiltros(int idUsuario)
        {
            _filtros = new List<FiltroDeRevenda>();
            _usuario = _context.Usuarios.Find(idUsuario);

            // A user who is both seller and collaborator gets both sets, seller filters first. A
            // user who is neither gets an empty list.
            if (_usuario.EhVendedor())
                _filtros.AddRange(new FiltrosEmpresaRevenda(_usuario, _telaDePesquisa));

            if (_usuario.EhColaborador())
                _filtros.AddRange(new FiltrosUnidadeDeAtendimento(_usuario, _telaDePesquisa));

            // Numbering runs before the visibility filter, so the ids are the same on both
            // screens. For a seller, the "all" filter is 1 and FiltroEmEdicao is 2 whether or not
            // "all" is hidden, so dashboard links match the search-screen ids.
            var sequenceQuery = 0;
            foreach (var filtro in _filtros)
                filtro.Id = ++sequenceQuery;

            _filtros = _filtros.Where(q => q.Visivel()).ToList();
        }
    }
}
