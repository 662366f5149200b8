using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Linq;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioInformativoDeCreditoRotativoController : BaseController
    {
        private readonly IRelatorioInformativoDeCreditoRotativo _relatorio;
        private readonly IParceiroRuralContext _context;

        public RelatorioInformativoDeCreditoRotativoController(IRelatorioInformativoDeCreditoRotativo relatorio, IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _context = context;
        }

        [HttpGet]
        public ActionResult Index()
        {
            var unidadesDeAtendimento = _context.UnidadesDeAtendimento.OrderBy(q => q.Nome).Select(q => new SelectListItem() { Value = q.Id.ToString(), Text = q.Nome }).ToList();
            unidadesDeAtendimento.Insert(0, new SelectListItem() { Value = null, Text = "Todas" });
            ViewBag.IdUnidadeAtendimento = unidadesDeAtendimento;

            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal, bool? resposta, int? idUnidadeAtendimento)
        {
            var file = _relatorio.Gerar(dataInicial, dataFinal, resposta, idUnidadeAtendimento);
            return ExcelFile(file, "Informativo de crédito rotativo.xlsx");
        }
    }
}
