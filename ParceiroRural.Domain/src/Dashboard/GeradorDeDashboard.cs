/*
 * Builds, for one user, the proposal filters shown as dashboard counters or listed on the search
 * screen. CriarFiltros loads the user, gathers filters from one builder per role, numbers them and
 * keeps only the visible ones in _filtros. Gerar groups those filters into panels and counts the
 * matching proposals for each, while ListarFiltros returns them as they are. Both public methods
 * set _telaDePesquisa before calling CriarFiltros, because the builders read it.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Propostas;
using ParceiroRural.Domain.Dashboard.Propostas.Administrador;
using ParceiroRural.Domain.Dashboard.Propostas.AlcadaCoordenador;
using ParceiroRural.Domain.Dashboard.Propostas.AnalistaSureg;
using ParceiroRural.Domain.Dashboard.Propostas.AssessorDeSeguros;
using ParceiroRural.Domain.Dashboard.Propostas.CelulaDigitacao;
using ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao;
using ParceiroRural.Domain.Dashboard.Propostas.ColaboradorSuperior;
using ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta;
using ParceiroRural.Domain.Dashboard.Propostas.Estagiario;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Dashboard.Propostas.Tecnico;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Dashboard
{
    internal sealed class GeradorDeDashboard : IGeradorDeDashboard
    {
        private readonly IParceiroRuralContext _context;
        private readonly IConfiguracoes _configuracoes;
        private Usuario _usuario;
        /// <summary>
        /// True when listing for the search screen and false for the dashboard. It must be set
        /// before CriarFiltros runs.
        /// </summary>
        private bool _telaDePesquisa;
        private List<FiltroDeProposta> _filtros = new List<FiltroDeProposta>();

        public GeradorDeDashboard(IParceiroRuralContext context, IConfiguracoes configuracoes)
        {
            _context = context;
            _configuracoes = configuracoes;
        }

        public IEnumerable<FiltroDeProposta> ListarFiltros(int idUsuario)
        {
            _telaDePesquisa = true;
            CriarFiltros(idUsuario);
            return _filtros;
        }
        
        /// <summary>
        /// The outer Select is deferred, so the Count queries run only when the caller enumerates
        /// the panels, and run again on each enumeration. Filters with equal Grupo() values share
        /// one panel, and panels come in first-seen order.
        /// </summary>
        public IEnumerable<Painel> Gerar(int idUsuario)
        {
            _telaDePesquisa = false;
            CriarFiltros(idUsuario);
            return _filtros.GroupBy(q => q.Grupo())
                           .Select(g => new Painel
                                        {
                                            Grupo = g.Key,
                                            Contadores = g.Select(filtro => new Contador
                                                                            {
                                                                                Quantidade = _context.Propostas.Where(filtro.Predicate()).AsNoTracking().Count(),
                                                                                Prioridade = filtro.Prioridade(),
                                                                                Texto = filtro.Texto(),
                                                                                Link = $@"Proposta/Index?{Params(filtro)}",
                                                                                Aba = filtro.Aba(),
                                                                            }).ToList()
                                        });
        }

        /// <summary>
        /// IdFiltro is an int, so it is never null and the loop always writes a leading '&amp;' for
        /// Remove to strip. For Id 3, "&amp;IdFiltro=3" becomes "IdFiltro=3".
        /// </summary>
        private static string Params(FiltroDeProposta filtro)
        {
            var sb = new StringBuilder();
            var pares = new Dictionary<string, object>
                        {
                            {
                                "IdFiltro", filtro.Id
                            }
                        };

            foreach (var par in pares.Where(param => param.Value != null))
            {
                sb.AppendFormat(@"&{0}={1}", par.Key, par.Value);
            }

            sb.Remove(0, 1);

            return sb.ToString();
        }

        private void CriarFiltros(int idUsuario)
        {
            // A fresh list, so no filters carry over from an earlier call.
            _filtros = new List<FiltroDeProposta>();

            // idUsuario must name an existing user, because the result is used directly below.
            _usuario = _context.Usuarios.Find(idUsuario);

            if (_usuario.EhColaborador())
            {
                // When the user is a collaborator, the catch-all filter comes first and so takes
                // id 1. Its visibility follows _telaDePesquisa.
                _filtros.Add(new FiltroTodas().Visibilidade(_telaDePesquisa));
            }

            _configuracoes.UsarCache();

            // The order of these builders fixes each filter's id, and with it the IdFiltro in
            // every link. Inserting or moving a builder renumbers every filter after it.
            _filtros.AddRange(new FiltrosAssessorDeSeguros(_configuracoes, _usuario, _telaDePesquisa).Filtros());
            _filtros.AddRange(new FiltrosEstagiario(_configuracoes, _usuario, _telaDePesquisa).Filtros());
            _filtros.AddRange(new FiltrosCriadorProposta(_configuracoes, _usuario, _telaDePesquisa).Filtros());
            _filtros.AddRange(new FiltrosTecnico(_configuracoes, _usuario, _telaDePesquisa).Filtros());
            _filtros.AddRange(new FiltrosAnalistaSureg(_configuracoes, _usuario, _telaDePesquisa).Filtros());
            _filtros.AddRange(new FiltrosAlcadaCoordenador(_configuracoes, _usuario, _telaDePesquisa).Filtros());
            _filtros.AddRange(new FiltrosCelulaDigitacao(_configuracoes, _usuario, _telaDePesquisa).Filtros());
            _filtros.AddRange(new FiltrosCelulaFormalizacao(_configuracoes, _usuario, _telaDePesquisa).Filtros());

            _filtros.AddRange(new FiltrosAdministrador(_configuracoes, _usuario, _telaDePesquisa).Filtros());
            _filtros.AddRange(new FiltrosColaboradorSuperior(_configuracoes, _usuario, _telaDePesquisa).Filtros());

            // Ids are given before the visibility cut, so each id is the filter's position in the
            // full list. If the third filter is hidden, the visible ids are 1, 2 and 4, and later
            // ids don't shift.
            var id = 0;
            foreach (var filtro in _filtros)
            {
                filtro.Id = ++id;
            }

            _filtros = _filtros.Where(q => q.Visivel()).ToList();
        }
    }
}
