/*
 * Builds the credit-request PDF for a proposal and flags the proposal as printed. ExecutarAsync
 * first generates the file and exposes it through Arquivo for the caller. It then sets
 * ImprimiuSolicitacao and submits through the base class's data context, which is the same context
 * Proposta was loaded from.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using ParceiroRural.Domain.DeclaracoesDeDadosDoCusteio;
using ParceiroRural.Domain.Helpers;
using TelroZa.Components;
using TelroZa.Relatorios;

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public sealed class AcaoImprimirSolicitacao : AcaoSobreProposta
    {
        public FileContentResult Arquivo { get; private set; }

        public AcaoImprimirSolicitacao(int idProposta) : base(idProposta)
        {
        }

        public override async Task ExecutarAsync()
        {
            GerarArquivo();

            MarcarSolicitacaoComoImpressa();

            await Task.CompletedTask;
        }

        private void GerarArquivo()
        {
            string nomeArquivo = $"Solicitação de financiamento de crédito rural {Proposta.Id}.pdf";

            var bytesPdf = new List<byte[]>
            {
                new RelatorioPropostaSolicitacao(Proposta).GetBytes()
            };

            var geradorDeDeclaracao = DependencyResolver.Current.GetService<IGeradorDeDeclaracaoDeDadosDoCusteio>();
            bytesPdf.Add(geradorDeDeclaracao.Gerar(Proposta.Id));

            // Empty byte arrays are dropped before merging, so a declaration that comes back empty
            // leaves only the request report in the combined PDF.
            bytesPdf = bytesPdf.Where(q => q.Length > 0).ToList();

            var solicitacao = PdfHelper.Combinar(bytesPdf.ToArray());
            var fileResult = new FileContentResult(solicitacao, "application/pdf")
            {
                FileDownloadName = nomeArquivo
            };

            Arquivo = fileResult;
        }

        private void MarcarSolicitacaoComoImpressa()
        {
            Proposta.ImprimiuSolicitacao = true;
            Db.SubmitOverwrite();
        }
    }
}
