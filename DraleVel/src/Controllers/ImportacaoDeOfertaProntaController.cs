/*
 * Imports up to two CSV files, posted in the fields "PreAprovado" and "CusteioCas", through one
 * asynchronous importer call. The POST action requires at least one field to carry a non-empty
 * file and at least one file name to end in .csv. It then awaits Importar and renders the list of
 * strings it returns as the view model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc;
using ParceiroRural.Domain.Importacoes;

namespace DraleVel.Controllers
{
    public sealed class ImportacaoDeOfertaProntaController : BaseController
    {
        private readonly IImportacaoDeOfertaPronta _importacao;

        public ImportacaoDeOfertaProntaController(IImportacaoDeOfertaPronta importacao)
        {
            _importacao = importacao;
        }

        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public async Task<ActionResult> Index(FormCollection form)
        {
            var preAprovado = Request.Files["PreAprovado"];

            var custeioCas = Request.Files["CusteioCas"];

            if (preAprovado == null || preAprovado.ContentLength == 0)
            {
                if (custeioCas == null || custeioCas.ContentLength == 0)
                {
                    MensagemDeErro("Não foi possível efetuar a leitura do arquivo! Pelo menos um dos arquivos deve ser importado");
                    return RedirectToAction("Index");
                }
            }

            // The two checks are evaluated independently. For example, with PreAprovado absent and
            // CusteioCas named "b.csv", the request passes both checks and Importar receives null
            // as its first stream.
            if (preAprovado == null || !preAprovado.FileName.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
            {
                if (custeioCas == null ||
                    !custeioCas.FileName.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
                {
                    MensagemDeErro("Favor enviar um arquivo do tipo .CSV!");
                    return RedirectToAction("Index");
                }
            }

            // The ?. operators pass null for any field that was not posted.
            List<string> runtimes = await _importacao.Importar(preAprovado?.InputStream, custeioCas?.InputStream);

            MensagemDeSucesso("Arquivo importado com sucesso!");

            return View(runtimes);
        }
    }
}
