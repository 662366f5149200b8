/*
 * Exports proposals that can be insured. GET builds a name-sorted service-unit list with a leading
 * "Todas" entry. POST forwards the optional date range and unit to the report generator and
 * returns an Excel file.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Linq;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDePropostasPassiveisDeSeguroController : BaseController
    {
        private readonly IRelatorioDePropostasPassiveisDeSeguro _relatorio;
        private readonly IParceiroRuralContext _context;

        public RelatorioDePropostasPassiveisDeSeguroController(IRelatorioDePropostasPassiveisDeSeguro relatorio, IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _context = context;
        }

        public ActionResult Index()
        {
            var unidadesItens = _context.UnidadesDeAtendimento
                .OrderBy(q => q.Nome)
                .Select(q => new SelectListItem
                {
                    Value = q.Id.ToString(),
                    Text = q.Nome
                })
                .ToList();

            // The "Todas" entry goes in at index 0 after sorting and has a null Value, so it
            // carries no unit id.
            unidadesItens.Insert(0, new SelectListItem { Value = null, Text = "Todas" });

            // The ViewBag key matches the POST parameter idUnidadeDeAtendimento.
            ViewBag.IdUnidadeDeAtendimento = unidadesItens;

            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento)
        {
            // The nullable dates and unit id are passed to Gerar unchanged.
            var workbook = _relatorio.Gerar(dataInicial, dataFinal, idUnidadeDeAtendimento);

            return ExcelFile(workbook, "Propostas passíveis de seguro.xlsx");
        }
    }
}
