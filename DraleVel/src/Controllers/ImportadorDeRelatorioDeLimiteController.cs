/*
 * Imports the CSV posted in the form field "rural" through the injected importer. It first runs
 * the presence and extension checks, each of which redirects to the GET Index with an error on
 * failure. It then imports the stream and returns the upload form with a success message.
 */
using System;
using System.Web;
using System.Web.Mvc;
using ParceiroRural.Domain.Importacoes;

namespace DraleVel.Controllers
{
    public sealed class ImportadorDeRelatorioDeLimiteController : BaseController
    {
        private readonly IImportadorDeRelatorioDeLimite _importacao;

        public ImportadorDeRelatorioDeLimiteController(IImportadorDeRelatorioDeLimite importacao)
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

            var arquivo = Request.Files["rural"];

            // Null means no "rural" part was posted. ContentLength 0 means the part was empty.
            if (arquivo == null || arquivo.ContentLength == 0)
            {
                MensagemDeErro("Não foi possível efetuar a leitura do arquivo!");
                return RedirectToAction("Index");
            }

            if (!arquivo.FileName.EndsWith(".CSV", StringComparison.OrdinalIgnoreCase))
            {
                MensagemDeErro("Favor enviar um arquivo do tipo .CSV!");
                return RedirectToAction("Index");
            }

            _importacao.Importar(arquivo.InputStream);

            MensagemDeSucesso("Importação efetuada com sucesso!");

            return View();
        }
    }
}
