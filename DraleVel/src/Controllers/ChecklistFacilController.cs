using IronBug.DomainValidation;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class ChecklistFacilController : BaseController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IRelatorioDeRecomendacoesPorAnexo _relatorio;

        public ChecklistFacilController(IParceiroRuralContext context, IRelatorioDeRecomendacoesPorAnexo relatorio)
        {
            _relatorio = relatorio;
            _context = context;
        }

        [HttpGet]
        public ActionResult Index()
        {
            return View();
        }

        [HttpGet]
        public ActionResult Exportar(int id)
        {
            var tipoDeEmprestimo = _context.TiposDeEmprestimo.First(q => q.Id == id);
            return PdfFile(_relatorio.Gerar(id), "Recomendações para anexos - " + tipoDeEmprestimo.Descricao + ".pdf");
        }
    }
}
