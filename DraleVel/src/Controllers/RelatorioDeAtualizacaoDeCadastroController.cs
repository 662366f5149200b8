/*
 * Serves the registration-update report by period. GET shows the form with no lookup data, and
 * POST passes the optional start and end dates to the report generator and returns the result as
 * an Excel file.
 */
using ParceiroRural.Domain.Relatorios;
using System;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public class RelatorioDeAtualizacaoDeCadastroController : BaseController
    {
        private readonly IRelatorioDeAtualizacaoDeCadastroPorPeriodo _relatorio;

        public RelatorioDeAtualizacaoDeCadastroController(IRelatorioDeAtualizacaoDeCadastroPorPeriodo relatorio)
        {
            _relatorio = relatorio;
        }

        [HttpGet]
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal)
        {
            return ExcelFile(_relatorio.Gerar(dataInicial, dataFinal), "Atualizacao de cadastro.xlsx");
        }
    }
}
