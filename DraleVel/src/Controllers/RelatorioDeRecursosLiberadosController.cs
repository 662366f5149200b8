/*
 * Exports a report filtered only by dates. GET just shows the form, with no unit list. POST passes
 * the two optional dates to the generator and returns the result as an Excel file.
 */
using System;
using System.Web.Mvc;
using ParceiroRural.Domain.Relatorios;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeRecursosLiberadosController : BaseController
    {
        #region Campos e construtores

        private readonly IRelatorioDeRecursosLiberados _relatorio;

        public RelatorioDeRecursosLiberadosController(IRelatorioDeRecursosLiberados relatorio)
        {
            _relatorio = relatorio;
        }

        #endregion

        #region Métodos publicos

        [HttpGet]
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal)
        {
            // Either date may be null.
            var arquivo = _relatorio.Gerar(dataInicial, dataFinal); 

            return ExcelFile(arquivo, "Recursos liberados.xlsx");
        }

        #endregion
    }
}
