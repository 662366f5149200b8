/*
 * Serves the proposal analysis-time report and, unlike its sibling controllers, guards the
 * generation step. An empty result or any exception ends with an error message and a redirect to
 * the dashboard instead of a download.
 */
using ParceiroRural.Domain.Relatorios;
using System;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeTempoDeAnaliseDasPropostasController : BaseController
    {
        private readonly IRelatorioDeTempoDeAnaliseDasPropostas _relatorio;

        public RelatorioDeTempoDeAnaliseDasPropostasController(IRelatorioDeTempoDeAnaliseDasPropostas relatorio)
        {
            _relatorio = relatorio;
        }

        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal)
        {
            try
            {
                var arquivo = _relatorio.Gerar(dataInicial, dataFinal);

                // A zero-length result counts as a failure, so the user never receives an empty
                // spreadsheet.
                if (arquivo.Length == 0)
                {
                    MensagemDeErro("Não foi possível gerar o relatório");
                    return RedirecionarParaDashboard();
                }

                // Reached only when generation returned a non-empty result.
                return ExcelFile(arquivo, "Tempo de análise das propostas.xlsx");
            }
            catch (Exception exception)
            {
                // The inner exception's message is shown when present, otherwise the exception's own.
                MensagemDeErro(exception.InnerException?.Message ?? exception.Message);
                return RedirecionarParaDashboard();
            }
        }
    }
}
