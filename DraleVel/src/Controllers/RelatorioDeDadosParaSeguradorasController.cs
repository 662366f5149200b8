using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Linq;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeDadosParaSeguradorasController : BaseController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IRelatorioDeDadosParaSeguradoras _relatorio;

        public RelatorioDeDadosParaSeguradorasController(IParceiroRuralContext context, IRelatorioDeDadosParaSeguradoras relatorio)
        {
            _context = context;
            _relatorio = relatorio;
        }

        public ActionResult Index()
        {
            var unidadesDeAtendimento = _context.UnidadesDeAtendimento
                                            .OrderBy(q => q.Nome)
                                            .Select(q => new SelectListItem { Value = q.Id.ToString(), Text = q.Nome })
                                            .ToList();

            unidadesDeAtendimento.Insert(0, new SelectListItem { Value = null, Text = "Todas" });
            ViewBag.IdUnidadeAtendimento = unidadesDeAtendimento;
            
            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeAtendimento)
        {
            return ExcelFile(_relatorio.Gerar(dataInicial, dataFinal, idUnidadeAtendimento), "Dados produtividade para seguradoras.xlsx");
        }
    }
}
