/*
 * Pairs a filter form with an Excel export. The GET action offers all service units sorted by
 * name, plus a leading 'Todas' entry. The POST action sends the base controller's SessionUser id,
 * the optional date range and the optional unit to the generator, then returns the generated file
 * as a download.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.Relatorios;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDePropostasCriadasENaoSubmetidasController : BaseController
    {
        #region Campos e construtores

        private readonly IRelatorioDePropostasCriadasENaoSubmetidas _relatorio;
        private readonly IParceiroRuralContext _context;

        public RelatorioDePropostasCriadasENaoSubmetidasController(IRelatorioDePropostasCriadasENaoSubmetidas relatorio, IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _context = context;
        }

        #endregion

        #region Métodos públicos

        public ActionResult Index()
        {
            var idUnidadeAtendimento = _context.UnidadesDeAtendimento
                .OrderBy(q => q.Nome)
                .Select(q => new SelectListItem { Value = q.Id.ToString(), Text = q.Nome })
                .ToList();

            idUnidadeAtendimento.Insert(0, new SelectListItem { Value = null, Text = "Todas" });

            ViewBag.IdUnidadeAtendimento = idUnidadeAtendimento;
            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeAtendimento)
        {
            // Arguments go in this order: user id, start date, end date, then unit. Swapping the
            // two dates would change the period the report covers.
            var arquivo = _relatorio.Gerar(SessionUser.Id, dataInicial, dataFinal, idUnidadeAtendimento);

            return ExcelFile(arquivo, "Propostas criadas e não submetidas.xlsx");
        }

        #endregion
    }
}
