/*
 * Pairs a filter form with an Excel export. GET lists every service unit by name, with 'Todas'
 * first. POST forwards the optional dates and unit to the generator and returns an Excel file.
 * Unlike several of the other reports here, no user id is passed.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Relatorios;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDePropostasPassiveisDeRenovacaoSimplificadaController : BaseController
    {
        #region Campos e construtores

        private readonly IRelatorioDePropostasPassiveisDeRenovacaoSimplificada _relatorio;
        private readonly IParceiroRuralContext _context;

        public RelatorioDePropostasPassiveisDeRenovacaoSimplificadaController(IRelatorioDePropostasPassiveisDeRenovacaoSimplificada relatorio, IParceiroRuralContext context)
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

            // The list is materialized before the insert, because an IQueryable has no Insert. The
            // extra entry keeps position 0 whatever the unit names are.
            unidadesDeAtendimento.Insert(0, new SelectListItem { Value = null, Text = "Todas" });

            ViewBag.IdUnidadeDeAtendimento = unidadesDeAtendimento;
            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento)
        {
            // Any of the three filters may be null.
            var arquivo = _relatorio.Gerar(dataInicial, dataFinal, idUnidadeDeAtendimento);

            return ExcelFile(arquivo, "Propostas passíveis de simplificação.xlsx");
        }

        #endregion
    }
}
