using IronBug.DomainValidation;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Web;
using System.Web.Mvc;
using System.Linq;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeCategoriaDoAnexoController : BaseController
    {
        private readonly IRelatorioDeCategoriaDoAnexo _relatorio;
        private readonly IParceiroRuralContext _context;

        public RelatorioDeCategoriaDoAnexoController(IRelatorioDeCategoriaDoAnexo relatorio, IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _context = context;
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
            return ExcelFile(_relatorio.Gerar(dataInicial, dataFinal, idUnidadeAtendimento), "Categoria do anexo.xlsx");
        }
    }
}
