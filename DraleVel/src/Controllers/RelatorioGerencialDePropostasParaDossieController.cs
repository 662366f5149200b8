/*
 * Serves the dossier variant of the management proposals report. GET fills the same two dropdowns
 * as the regular management report: the user's grouped dashboard filters and the service units
 * ordered by name and headed by "Todas". POST builds a FiltroRelatorioGerencialDePropostas from
 * the session user's id, the dates, the unit and the BNDES option. It returns the dossier
 * generator's output as an Excel download.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dashboard;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Relatorios;
using ParceiroRural.Domain.Relatorios.Enums;
using System;
using System.Linq;
using System.Web.Mvc;
using DraleVel.Services;

namespace DraleVel.Controllers
{
    public sealed class RelatorioGerencialDePropostasParaDossieController : BaseController
    {
        private readonly IRelatorioGerencialDePropostasParaDossie _relatorio;
        private readonly IGeradorDeDashboard _dashboard;
        private readonly SessionService _sessionService;
        private readonly IParceiroRuralContext _context;

        public RelatorioGerencialDePropostasParaDossieController(IRelatorioGerencialDePropostasParaDossie relatorio,
                                                                  IGeradorDeDashboard dashboard,
                                                                  SessionService sessionService,
                                                                  IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _dashboard = dashboard;
            _sessionService = sessionService;
            _context = context;
        }

        public ActionResult Index()
        {
            var usuario = _sessionService.Usuario;
            var filtros = _dashboard.ListarFiltros(usuario.Id);
            // Groups the options by each filter's group, with nothing preselected or disabled.
            ViewBag.IdFiltro = new SelectList(filtros.Select(q => new { Value = q.Id.ToString(), Text = q.Texto(), Group = q.Grupo() }), "Value", "Text", "Group", null, null);

            var filtrosUnidades = _context.UnidadesDeAtendimento.OrderBy(q => q.Nome).Select(q => new SelectListItem
            {
                Value = q.Id.ToString(),
                Text = q.Nome
            }).ToList();
            // The "Todas" entry carries no value and comes before the units sorted by name.
            filtrosUnidades.Insert(0, new SelectListItem { Value = null, Text = "Todas" });
            ViewBag.IdUnidadeAtendimento = filtrosUnidades;

            return View();
        }

        /// <summary>
        /// Takes no filter id, so no dashboard filter is looked up here and the filter object's
        /// Filtro is not assigned, unlike in the regular management report.
        /// </summary>
        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeAtendimento, TipoDeFiltroNullBoolean filtroBndes)
        {
            var usuario = _sessionService.Usuario;

            var filtroRelatorio = new FiltroRelatorioGerencialDePropostas
            {
                IdColaborador = usuario.Id,
                DataInicial = dataInicial,
                DataFinal = dataFinal,
                IdUnidadeDeAtendimento = idUnidadeAtendimento,
                FiltroBndes = filtroBndes
            };

            // Returns a file name distinct from the regular management report's download.
            return ExcelFile(_relatorio.Gerar(filtroRelatorio), "Gerencial de propostas (dossiê).xlsx");
        }
    }
}
