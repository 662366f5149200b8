/*
 * Takes one CSV upload from the form field "Arquivo" and passes its stream to the injected
 * importer. The GET action shows the form. The POST action validates the file, imports it and
 * re-renders the view with a success or error message, catching any exception from the import.
 */
using System;
using System.Web;
using System.Web.Mvc;
using ParceiroRural.Domain.Importacoes;

namespace DraleVel.Controllers
{
    public sealed class ImportacaoDaAutomacaoController : BaseController
    {
        private readonly IImportacaoDaAutomacao _importacao;

        public ImportacaoDaAutomacaoController(IImportacaoDaAutomacao importacao)
        {
            _importacao = importacao;
        }

        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Index(FormCollection form)
        {
            HttpPostedFileBase arquivo = Request.Files["Arquivo"];

            // Null means no such part was posted. This check must run first because the extension
            // test below reads FileName.
            if (arquivo == null || arquivo.ContentLength == 0)
            {
                MensagemDeErro("Não foi possível efetuar a leitura do arquivo!");
                return RedirectToAction("Index");
            }

            if (!arquivo.FileName.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
            {
                MensagemDeErro("Favor enviar um arquivo do tipo .CSV!");
                return RedirectToAction("Index");
            }

            try
            {
                _importacao.Importar(arquivo.InputStream);
                MensagemDeSucesso("Arquivo importado com sucesso!");
            }
            catch (Exception)
            {
                MensagemDeErro("Não foi possível importar o arquivo!");
            }
            return View();
        }
    }
}
