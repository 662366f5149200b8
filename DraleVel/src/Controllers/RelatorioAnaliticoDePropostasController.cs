/*
 * Serves the analytic proposals report. The GET action fills two dropdowns: one holds every
 * proposal action and the other holds the service units. The POST action passes the chosen dates,
 * unit and action to the report generator and returns its output as an Excel download named
 * "Analítico de propostas.xlsx".
 */
using System;
using System.Linq;
using System.Web.Mvc;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Relatorios;

namespace DraleVel.Controllers
{
    public sealed class RelatorioAnaliticoDePropostasController : BaseController
    {
        private readonly IRelatorioAnaliticoDePropostas _relatorio;
        private readonly IParceiroRuralContext _context;

        public RelatorioAnaliticoDePropostasController(IRelatorioAnaliticoDePropostas relatorio, IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _context = context;
        }

        [HttpGet]
        public ActionResult Index()
        {
            // Each enum value becomes an option whose value is its integer and whose text is its
            // display name, so a member with underlying value 3 is sent as "3".
            var acoesDaProposta = Enum.GetValues(typeof(AcaoDaProposta)).Cast<AcaoDaProposta>().Select(q => new SelectListItem
            {
                Value = ((int)q).ToString(),
                Text = q.DisplayName()
            }).ToList();

            // Inserted at index 0 so the "Todas" entry, which carries no value, comes first in the
            // list.
            acoesDaProposta.Insert(0, new SelectListItem { Value = null, Text = "Todas" });

            var filtrosUnidades = _context.UnidadesDeAtendimento.OrderBy(q => q.Nome).Select(q => new SelectListItem
            {
                Value = q.Id.ToString(),
                Text = q.Nome
            }).ToList();
            filtrosUnidades.Insert(0, new SelectListItem { Value = null, Text = "Todas" });
            ViewBag.IdUnidadeAtendimento = filtrosUnidades;

            ViewBag.IdFiltro = acoesDaProposta;

            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeAtendimento, AcaoDaProposta? acaoDaProposta)
        {
            return ExcelFile(_relatorio.Gerar(dataInicial, dataFinal, idUnidadeAtendimento, acaoDaProposta), "Analítico de propostas.xlsx");
        }
    }
}
