/*
 * Serves the management proposals report for the logged-in user. GET fills two dropdowns: the
 * user's dashboard filters, grouped, and the service units headed by "Todas". POST reloads the
 * same user's filters and matches the posted filter id against them. It then packs the user id,
 * dates, unit, chosen filter and BNDES option into one report filter object, and the generated
 * output is returned as an Excel download.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dashboard;
using ParceiroRural.Domain.Relatorios;
using ParceiroRural.Domain.Relatorios.Enums;
using System;
using System.Linq;
using System.Web.Mvc;
using DraleVel.Services;

namespace DraleVel.Controllers
{
    public sealed class RelatorioGerencialDePropostasController : BaseController
    {
        private readonly IRelatorioGerencialDePropostas _relatorio;
        private readonly IGeradorDeDashboard _dashboard;
        private readonly SessionService _sessionService;
        private readonly IParceiroRuralContext _context;

        public RelatorioGerencialDePropostasController(IRelatorioGerencialDePropostas relatorio,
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
            // Builds a grouped select list from each filter's id, text and group, with no value
            // preselected and none disabled.
            ViewBag.IdFiltro = new SelectList(filtros.Select(q => new { Value = q.Id.ToString(), Text = q.Texto(), Group = q.Grupo() }), "Value", "Text", "Group", null, null);

            var filtrosUnidades = _context.UnidadesDeAtendimento.OrderBy(q => q.Nome).Select(q => new SelectListItem
            {
                Value = q.Id.ToString(),
                Text = q.Nome
            }).ToList();
            filtrosUnidades.Insert(0, new SelectListItem { Value = null, Text = "Todas" });
            ViewBag.IdUnidadeAtendimento = filtrosUnidades;

            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal, int idFiltro, int? idUnidadeAtendimento, TipoDeFiltroNullBoolean filtroBndes)
        {
            var usuario = _sessionService.Usuario;
            var filtros = _dashboard.ListarFiltros(usuario.Id);
            // Only a filter from this user's own list can be chosen, and an unknown id falls back
            // to the first one. For example, posting 7 when the list holds filters 2 and 5, in
            // that order, uses filter 2. If the user has no filters, First throws.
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

            return ExcelFile(_relatorio.Gerar(filtroRelatorio), "Gerencial de propostas.xlsx");
        }
    }
}
