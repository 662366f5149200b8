using System;
using System.Web.Mvc;
using ParceiroRural.Domain.Importacoes;
using ParceiroRural.Domain.Propostas.Validations;

namespace DraleVel.Controllers
{
    public sealed class ImportacaoDeDataDeNascimentoDosAssociadosController : BaseController
    {
        private readonly IImportacaoDeDataDeNascimentoDosAssociados _importacao;

        public ImportacaoDeDataDeNascimentoDosAssociadosController(IImportacaoDeDataDeNascimentoDosAssociados importacao)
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
            var stream = Request.Files["Arquivo"];

            if (stream == null || stream.ContentLength == 0)
            {
                MensagemDeErro("Não foi possível efetuar a leitura do arquivo!");
                return RedirectToAction("Index");
            }

            if (!stream.FileName.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
            {
                MensagemDeErro("Favor enviar um arquivo do tipo .CSV!");
                return RedirectToAction("Index");
            }

            try
            {
                _importacao.Importar(stream.InputStream);
                MensagemDeSucesso("Arquivo importado com sucesso!");
            }
            catch (Exception e)
            {
                MensagemDeErro("Não foi possível importar o arquivo!");
            }

          

            return View();
        }
    }
}
