/*
 * Serves the proposal timeline report. GET shows the form, and POST passes the optional start and
 * end dates straight to the report generator and returns its result as an Excel file, with no
 * error handling.
 */
using ParceiroRural.Domain.Relatorios;
using System;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeTimelineDePropostasController : BaseController
    {
        private readonly IRelatorioDeTimelineDePropostas _relatorio;

        public RelatorioDeTimelineDePropostasController(IRelatorioDeTimelineDePropostas relatorio)
        {
            _relatorio = relatorio;
        }

        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal)
        {
            return ExcelFile(_relatorio.Gerar(dataInicial, dataFinal), "Timeline de propostas.xlsx");
        }
    }
}
