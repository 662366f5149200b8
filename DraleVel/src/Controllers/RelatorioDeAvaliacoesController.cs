using IronBug.DomainValidation;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Web;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeAvaliacoesController : BaseController
    {
        private readonly IRelatorioDeAvaliacoes _relatorio;

        public RelatorioDeAvaliacoesController(IRelatorioDeAvaliacoes relatorio)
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
            return ExcelFile(_relatorio.Gerar(dataInicial, dataFinal), "Avaliações.xlsx");
        }
    }
}
