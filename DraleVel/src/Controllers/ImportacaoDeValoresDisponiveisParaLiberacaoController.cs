using System.Web.Mvc;
using IronBug.Mappers;
using ParceiroRural.Domain.Importacoes;
using ParceiroRural.Domain.Propostas.Validations;

namespace DraleVel.Controllers
{
    public sealed class ImportacaoDeValoresDisponiveisParaLiberacaoController : BaseController
    {
        private readonly IImportacaoDeValoresDisponiveisParaLiberacao _importacao;

        public ImportacaoDeValoresDisponiveisParaLiberacaoController(IImportacaoDeValoresDisponiveisParaLiberacao importacao)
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
            var stream = Request.Files["ValoresDisponiveisParaLiberacao"];

            if (stream == null || stream.ContentLength == 0)
            {
                MensagemDeErro("Não foi possível efetuar a leitura do arquivo!");
                return RedirectToAction("Index");
            }

            if (!stream.FileName.EndsWith(".PRN", System.StringComparison.OrdinalIgnoreCase))
            {
                MensagemDeErro("Favor enviar um arquivo do tipo .PRN!");
                return RedirectToAction("Index");
            }

            _importacao.Importar(stream.InputStream);

            MensagemDeSucesso("Importação efetuada com sucesso!");

            return View();
        }
    }
}
