/*
 * Passes a CSV posted in the form field "TelefonesDasAgencias" to the injected importer. The POST
 * action checks presence, size and extension in that order, redirecting to the GET Index with an
 * error on the first failure. Otherwise it imports the stream and returns the form view with a
 * success message.
 */
using System.Web;
using System.Web.Mvc;
using ParceiroRural.Domain.Importacoes;

namespace DraleVel.Controllers
{
    public sealed class ImportacaoDeTelefoneDasAgenciasController : BaseController
    {
        private readonly IImportacaoDeTelefoneDasAgencias _importacao;

        public ImportacaoDeTelefoneDasAgenciasController(IImportacaoDeTelefoneDasAgencias importacao)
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
            HttpPostedFileBase telefoneDasAgencias = Request.Files["TelefonesDasAgencias"];

            // Null covers a request without that field, and zero length covers an empty upload.
            if (telefoneDasAgencias == null || telefoneDasAgencias.ContentLength == 0)
            {
                MensagemDeErro("Não foi possível efetuar a leitura do arquivo! Pelo menos um dos arquivos deve ser importado");
                return RedirectToAction("Index");
            }

            if (!telefoneDasAgencias.FileName.EndsWith(".csv", System.StringComparison.OrdinalIgnoreCase))
            {
                MensagemDeErro("Favor enviar um arquivo do tipo .CSV!");
                return RedirectToAction("Index");
            }

            _importacao.Importar(telefoneDasAgencias?.InputStream);

            MensagemDeSucesso("Arquivo importado com sucesso!");

            return View();
        }
    }
}
