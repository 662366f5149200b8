/*
 * Imports a .PRN file posted in the form field "CHQ12" through the injected importer. Each failed
 * check redirects to the GET Index with its own error. Otherwise the stream is imported and the
 * form view is shown with a success message.
 */
using System;
using System.Web.Mvc;
using ParceiroRural.Domain.Importacoes;

namespace DraleVel.Controllers
{
    public sealed class ImportadorDeChequesDevolvidosController : BaseController
    {
        private readonly IImportadorDeChequesDevolvidos _importacao;

        public ImportadorDeChequesDevolvidosController(IImportadorDeChequesDevolvidos importacao)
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
            var arquivo = Request.Files["CHQ12"];

            if (arquivo == null || arquivo.ContentLength == 0)
            {
                MensagemDeErro("Não foi possível efetuar a leitura do arquivo!");
                return RedirectToAction("Index");
            }

            // The suffix comparison ignores case: "CHQ12.prn" passes, "CHQ12.txt" does not.
            if (!arquivo.FileName.EndsWith(".PRN", StringComparison.OrdinalIgnoreCase))
            {
                MensagemDeErro("Favor enviar um arquivo do tipo .PRN!");
                return RedirectToAction("Index");
            }

            _importacao.Importar(arquivo.InputStream);

            MensagemDeSucesso("Importação efetuada com sucesso!");

            return View();
        }
    }
}
