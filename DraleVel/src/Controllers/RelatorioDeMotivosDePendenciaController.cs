using IronBug.DomainValidation;
using IronBug.Security;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeMotivosDePendenciaController : BaseController
    {
        private readonly IRelatorioDeMotivosDePendencia _relatorio;
        private readonly IParceiroRuralContext _context;

        public RelatorioDeMotivosDePendenciaController(IRelatorioDeMotivosDePendencia relatorio, IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _context = context;
        }

        [HttpGet]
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
        public ActionResult Index(FiltroRelatorioDeMotivosDePendencia filtro)
        {
            return ExcelFile(_relatorio.Gerar(filtro), "Motivos de pendência.xlsx");
        }
    }
}
