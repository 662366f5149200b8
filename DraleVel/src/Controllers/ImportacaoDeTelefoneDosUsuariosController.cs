/*
 * Passes a CSV from the form field "TelefonesDosUsuarios" to the injected importer and re-renders
 * the form with a success message. Missing, empty and non-.csv uploads are turned away with an
 * error and a redirect to the GET Index, so Importar only receives the stream of a non-empty .csv
 * upload.
 */
using System.Web;
using System.Web.Mvc;
using ParceiroRural.Domain.Importacoes;

namespace DraleVel.Controllers
{
    public sealed class ImportacaoDeTelefoneDosUsuariosController : BaseController
    {
        private readonly IImportacaoDeTelefoneDosUsuarios _importacao;

        public ImportacaoDeTelefoneDosUsuariosController(IImportacaoDeTelefoneDosUsuarios importacao)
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
            HttpPostedFileBase telefoneDosUsuarios = Request.Files["TelefonesDosUsuarios"];
            
            if (telefoneDosUsuarios == null || telefoneDosUsuarios.ContentLength == 0)
            {
                MensagemDeErro("Não foi possível efetuar a leitura do arquivo! Pelo menos um dos arquivos deve ser importado");
                return RedirectToAction("Index");
            }

            // A name such as "telefones.csv.bak" fails, because only the final suffix is compared.
            if (!telefoneDosUsuarios.FileName.EndsWith(".csv", System.StringComparison.OrdinalIgnoreCase))
            {
                MensagemDeErro("Favor enviar um arquivo do tipo .CSV!");
                return RedirectToAction("Index");
            }

            // Exceptions from Importar are not caught here.
            _importacao.Importar(telefoneDosUsuarios?.InputStream);

            MensagemDeSucesso("Arquivo importado com sucesso!");

            return View();
        }
    }
}
