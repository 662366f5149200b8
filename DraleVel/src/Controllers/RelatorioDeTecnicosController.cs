/*
 * Generates a spreadsheet report with no input and returns it as an Excel download.
 */
using System.Web.Mvc;
using ParceiroRural.Domain.Relatorios;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeTecnicosController : BaseController
    {
        #region Campos e construtores

        private readonly IRelatorioDeTecnicos _relatorio;

        public RelatorioDeTecnicosController(IRelatorioDeTecnicos relatorio)
        {
            _relatorio = relatorio;
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// With no verb attribute, this action answers any HTTP method and builds the file on every
        /// request.
        /// </summary>
        public ActionResult Index()
        {
            var arquivo = _relatorio.Gerar();

            return ExcelFile(arquivo, "Técnicos.xlsx");
        }

        #endregion
    }
}
