/*
 * Imports the CSV posted in the form field "AssociadosEmbargados" through the injected importer.
 * The POST action rejects a missing, empty or non-.csv upload by redirecting to the GET Index with
 * an error. Otherwise it imports the stream and shows the same view with a success message.
 */
using System;
using System.Web.Mvc;
using ParceiroRural.Domain.Importacoes;

namespace DraleVel.Controllers
{
    public sealed class ImportacaoDeAssociadoSocioambientalEmbargadoController : BaseController
    {
        private readonly IImportacaoDeAssociadoSocioambientalEmbargado _importacao;

        public ImportacaoDeAssociadoSocioambientalEmbargadoController(IImportacaoDeAssociadoSocioambientalEmbargado importacao)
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
            var arquivo = Request.Files["AssociadosEmbargados"];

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

            // Any exception from Importar propagates out of the action before the success message
            // is set.
            _importacao.Importar(arquivo.InputStream);

            MensagemDeSucesso("Importação efetuada com sucesso!");

            return View();
        }
    }
}
