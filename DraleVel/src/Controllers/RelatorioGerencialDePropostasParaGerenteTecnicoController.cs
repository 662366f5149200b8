/*
 * Serves the management proposals report for technical managers. GET shows the form, and POST
 * passes SessionUser's id with the optional dates to the generator and returns an Excel file with
 * the same name as the regular management report's download.
 */
using ParceiroRural.Domain.Relatorios;
using System;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioGerencialDePropostasParaGerenteTecnicoController : BaseController
    {
        private readonly IRelatorioGerencialDePropostasParaGerenteTecnico _relatorio;

        public RelatorioGerencialDePropostasParaGerenteTecnicoController(IRelatorioGerencialDePropostasParaGerenteTecnico relatorio)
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
            return ExcelFile(_relatorio.Gerar(SessionUser.Id, dataInicial, dataFinal),  "Gerencial de propostas.xlsx");
        }
    }
}
