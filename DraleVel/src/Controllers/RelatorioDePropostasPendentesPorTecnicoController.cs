/*
 * Serves a filter form and an Excel export for a report generator. GET fills the unit dropdown
 * with all units sorted by name and a leading 'Todas' entry. POST passes the base controller's
 * SessionUser id, the optional dates and the unit to the generator, then returns its output as a
 * spreadsheet download.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Relatorios;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDePropostasPendentesPorTecnicoController : BaseController
    {
        #region Campos e construtores

        private readonly IRelatorioDePropostasPendentesPorTecnico _relatorio;
        private readonly IParceiroRuralContext _context;

        public RelatorioDePropostasPendentesPorTecnicoController(IRelatorioDePropostasPendentesPorTecnico relatorio, IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _context = context;
        }

        #endregion

        #region Métodos publicos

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
            // The user id comes from SessionUser rather than SessionService. Both dates and the
            // unit may be null.
            var arquivo = _relatorio.Gerar(SessionUser.Id, dataInicial, dataFinal, idUnidadeAtendimento);

            return ExcelFile(arquivo, "Propostas pendentes por técnico.xlsx");
        }

        #endregion
    }
}
