/*
 * Imports a CSV posted in the form field "Arquivo" through the injected importer and shows the
 * value Importar returns as the model of the form view. A missing, empty or non-.csv upload
 * instead redirects to the GET Index with an error.
 */
using System.Web;
using System.Web.Mvc;
using ParceiroRural.Domain.Importacoes;

namespace DraleVel.Controllers
{
    public sealed class ImportacaoDeOperacoesBndesFinalizadasController : BaseController
    {
        private readonly IImportacaoOperacoesBndesFinalizadas _importacao;

        public ImportacaoDeOperacoesBndesFinalizadasController(IImportacaoOperacoesBndesFinalizadas importacao)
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

            if (arquivo == null || arquivo.ContentLength == 0)
            {
                MensagemDeErro("Não foi possível efetuar a leitura do arquivo!");
                return RedirectToAction("Index");
            }

            if (!arquivo.FileName.EndsWith(".csv", System.StringComparison.OrdinalIgnoreCase))
            {
                MensagemDeErro("Favor enviar um arquivo do tipo .CSV!");
                return RedirectToAction("Index");
            }

            // The success message is set whatever Importar returns. Its result reaches the user
            // only through the view model.
            var errosEstuturais = _importacao.Importar(arquivo.InputStream);

            MensagemDeSucesso("Importação efetuada com sucesso!");

            return View(errosEstuturais);
        }
    }
}
