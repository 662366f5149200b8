namespace DraleVel.Controllers
{
    using System;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Mvc;
    using TelroZa.BLL.Acoes.AcoesDeImportacoes;
    using DraleVel.Componentes;

    public sealed class ImportacaoConvenioMelririoController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public async Task<ActionResult> Index(FormCollection form)
        {
            HttpPostedFileBase file = Request.Files["Arquivo"];

            // A missing field or empty upload is rejected before the extension check.
            if (file == null || file.ContentLength == 0)
            {
                MensagemDeErro("Não foi possível efetuar a leitura do arquivo!");
                return RedirectToAction("Index");
            }

            // Only the file name is checked, case-insensitively; the content is not checked to be
            // CSV.
            if (!file.FileName.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
            {
                MensagemDeErro("Favor enviar um arquivo do tipo .CSV!");
                return RedirectToAction("Index");
            }

            var acao = new AcaoImportarRelatorioMelririo(file);
            // Any exception from the import escapes before the success message, so success is
            // shown only on completion.
            await acao.ExecutarAsync();

            MensagemDeSucesso("Arquivo importado com sucesso!");
            // Returns the view directly rather than redirecting, so a browser refresh may resubmit
            // the upload.
            return View();
        }
    }
}
