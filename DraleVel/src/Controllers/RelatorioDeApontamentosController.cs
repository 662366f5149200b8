using IronBug.DomainValidation;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Web;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeApontamentosController : BaseController
    {
        private readonly IRelatorioDeApontametos _relatorio;

        public RelatorioDeApontamentosController(IRelatorioDeApontametos relatorio)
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
            return ExcelFile(_relatorio.Gerar(dataInicial, dataFinal), "Apontamentos.xlsx");
        }
    }
}
