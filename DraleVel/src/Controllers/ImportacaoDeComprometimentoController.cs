/*
 * Accepts a .PRN upload in the form field "COMPROME" and hands its stream to the injected
 * importer. The two checks run in order, each redirecting to the GET Index with its own error
 * message. A file that passes both is imported and the form view is returned with a success
 * message.
 */
using System;
using System.Web.Mvc;
using ParceiroRural.Domain.Importacoes;

namespace DraleVel.Controllers
{
    public sealed class ImportacaoDeComprometimentoController : BaseController
    {
        private readonly IImportacaoDeComprometimento _importacao;

        public ImportacaoDeComprometimentoController(IImportacaoDeComprometimento importacao)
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
            var arquivo = Request.Files["COMPROME"];

            if (arquivo == null || arquivo.ContentLength == 0)
            {
                MensagemDeErro("Não foi possível efetuar a leitura do arquivo!");
                return RedirectToAction("Index");
            }

            // OrdinalIgnoreCase makes "x.PRN" and "x.prn" equally valid.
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
