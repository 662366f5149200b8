using System;
using System.Web.Mvc;
using ParceiroRural.Domain.Importacoes;
using ParceiroRural.Domain.Propostas.Validations;

namespace DraleVel.Controllers
{
    public sealed class ImportacaoDoLimiteDoCartaoController : BaseController
    {
        private readonly IImportacaoDoLimiteDoCartao _importacao;

        public ImportacaoDoLimiteDoCartaoController(IImportacaoDoLimiteDoCartao importacao)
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
            var stream = Request.Files["LimiteDoCartao"];

            if (stream == null || stream.ContentLength == 0)
            {
                MensagemDeErro("Não foi possível efetuar a leitura do arquivo!");
                return RedirectToAction("Index");
            }

            if (!stream.FileName.EndsWith(".CSV", StringComparison.OrdinalIgnoreCase))
            {
                MensagemDeErro("Favor enviar um arquivo do tipo .CSV!");
                return RedirectToAction("Index");
            }

            _importacao.Importar(stream.InputStream);

            MensagemDeSucesso("Importação efetuada com sucesso!");

            return View();
        }
    }
}
