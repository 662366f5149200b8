/*
 * Exports the return-reasons report. GET fills a service-unit dropdown, with entries sorted by
 * name and a "Todas" option first. POST passes the optional start date, end date and unit to the
 * report generator and returns the result as an Excel download.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Linq;
using System.Web.Mvc;
using PrivatraUtil3;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeMotivosDeDevolucaoController : BaseController
    {
        private readonly IRelatorioDeMotivosDeDevolucao _relatorio;
        private readonly IParceiroRuralContext _context;

        public RelatorioDeMotivosDeDevolucaoController(IRelatorioDeMotivosDeDevolucao relatorio, IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _context = context;
        }

        [HttpGet]
        public ActionResult Index()
        {
            var unidadesDeAtendimentoItens = _context.UnidadesDeAtendimento
                .OrderBy(q => q.Nome)
                .Select(q => new SelectListItem
                {
                    Value = q.Id.ToString(),
                    Text = q.Nome
                })
                .ToList();

            // "Todas" is inserted at position 0 after sorting, with a null Value, so it stays
            // first and carries no unit id.
            unidadesDeAtendimentoItens.Insert(0, new SelectListItem { Value = null, Text = "Todas" });

            // The ViewBag key matches the name of the POST parameter idUnidadeAtendimento.
            ViewBag.IdUnidadeAtendimento = unidadesDeAtendimentoItens;

            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeAtendimento)
        {
            var workbook = _relatorio.Gerar(dataInicial, dataFinal, idUnidadeAtendimento);

            return ExcelFile(workbook, "Motivos de devolução.xlsx");
        }
    }
}
