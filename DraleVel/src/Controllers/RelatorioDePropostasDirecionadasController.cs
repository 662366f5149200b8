/*
 * Exports a proposals report built on the same dashboard filters the user already has. Both
 * actions ask the dashboard generator for the session user's filter list. GET turns that list into
 * a grouped dropdown placed next to a unit dropdown. POST looks up the posted filter again in that
 * list and bundles it with the dates, the unit and the BNDES option into a
 * FiltroRelatorioGerencialDePropostas. It then returns the generated stream as an Excel file.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dashboard;
using ParceiroRural.Domain.Dashboard.Propostas;
using ParceiroRural.Domain.Relatorios.Enums;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.Relatorios;
using DraleVel.Services;
using ParceiroRural.Domain.Gerais;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDePropostasDirecionadasController : BaseController
    {
        #region Campos e construtores

        private readonly IRelatorioDePropostasDirecionadas _relatorio;
        private readonly IGeradorDeDashboard _dashboard;
        private readonly SessionService _sessionService;
        private readonly IParceiroRuralContext _context;

        public RelatorioDePropostasDirecionadasController(IRelatorioDePropostasDirecionadas relatorio, IGeradorDeDashboard dashboard, SessionService sessionService, IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _dashboard = dashboard;
            _sessionService = sessionService;
            _context = context;
        }

        #endregion

        #region Métodos publicos

        public ActionResult Index()
        {
            var usuario = _sessionService.Usuario;
            var filtros = _dashboard.ListarFiltros(usuario.Id);

            // Each filter becomes an anonymous object, so the SelectList overload can read Value,
            // Text and Group by name and render option groups. No value is preselected or
            // disabled.
            ViewBag.IdFiltro = new SelectList(filtros.Select(q => new
            {
                Value = q.Id.ToString(),
                Text = q.Texto(),
                Group = q.Grupo(),
            }), "Value", "Text", "Group", null, null);

            var unidadesDeAtendimento = _context.UnidadesDeAtendimento
                .OrderBy(q => q.Nome)
                .Select(q => new SelectListItem { Value = q.Id.ToString(), Text = q.Nome })
                .ToList();

            unidadesDeAtendimento.Insert(0, new SelectListItem { Value = null, Text = "Todas" });
            ViewBag.IdUnidadeAtendimento = unidadesDeAtendimento;
            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal, int idFiltro, int? idUnidadeAtendimento, TipoDeFiltroNullBoolean filtroBndes)
        {
            var usuario = _sessionService.Usuario;
            var filtros = _dashboard.ListarFiltros(usuario.Id);
            // The posted id counts only if it is in this user's list; otherwise the first filter
            // is used. For example, idFiltro 99 against ids {4, 5} resolves to 4. First throws if
            // the user has no filters at all.
            var filtro = filtros.FirstOrDefault(q => q.Id == idFiltro) ?? filtros.First();

            var filtroRelatorio = new FiltroRelatorioGerencialDePropostas
            {
                IdColaborador = usuario.Id,
                DataInicial = dataInicial,
                DataFinal = dataFinal,
                Filtro = filtro,
                IdUnidadeDeAtendimento = idUnidadeAtendimento,
                FiltroBndes = filtroBndes
            };

            var ms = _relatorio.Gerar(filtroRelatorio);

            return ExcelFile(ms, "Relatório de revenda.xlsx");
        }

        #endregion
    }
}
