/*
 * Produces the proposal's solicitation followed by its declaration pages as one PDF. Gerar loads
 * the declarations linked to the loan type and runs a fixed list of generators, all writing into
 * this report's Documento. GetBytes renders the solicitation as a separate PDF and merges the two.
 */
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using ParceiroRural.Domain.Helpers;
using TelroZa.BLL;

namespace TelroZa.Relatorios
{
    public sealed class RelatorioPropostaDeclaracoes : RelatorioPdf
    {
        public RelatorioPropostaDeclaracoes(int idProposta) : base(idProposta)
        {
        }

        protected override void Gerar()
        {
            var declaracoesVinculadasAoTipoEmprestimo = DeclaracaoVinculadaBLL.ListarPorTipoEmprestimo(Proposta.IdTipoEmprestimo)
                .Select(c => c.Declaracao)
                .ToList();

            // List order is page order. Each generator decides for itself through
            // DeveSerAdicionado, and only the first five receive the linked declarations.
            var geradores = new List<IGeradorDeRelatorio>
            {
                new GeradorDeDeclaracaoProagro(Proposta, Documento, declaracoesVinculadasAoTipoEmprestimo),
                new GeradorDeDeclaracaoProagroManual(Proposta, Documento, declaracoesVinculadasAoTipoEmprestimo),
                new GeradorDeDeclaracaoLimite80Pronamp(Proposta, Documento, declaracoesVinculadasAoTipoEmprestimo),
                new GeradorDeDeclaracaoDemaisProdutoresEPronamp(Proposta, Documento, declaracoesVinculadasAoTipoEmprestimo),
                new GeradorDeDeclaracaoPronafCusteio(Proposta, Documento, declaracoesVinculadasAoTipoEmprestimo),
                new GeradorDeDeclaracaoDeNaoEmpregador(Proposta, Documento),
                new GeradorDeListaDeAnexosPendentes(Proposta, Documento),
                new GeradorDeDeclaracaoPagamentoDeInsumos(Proposta, Documento),
            };

            foreach (var gerador in geradores)
            {
                if (gerador.DeveSerAdicionado())
                {
                    gerador.Adicionar();
                }
            }
        }

        public override byte[] GetBytes()
        {
            var solicitacao = new RelatorioPropostaSolicitacao(Proposta).GetBytes();
            // Runs Gerar above and closes the document. An empty result means closing failed, for
            // example when no generator added anything and iText has no page to write.
            var declaracoes = base.GetBytes();

            // Without declaration bytes, the solicitation is returned alone instead of being
            // combined.
            return declaracoes.Length == 0
                ? solicitacao
                : PdfHelper.Combinar(solicitacao, declaracoes);
        }
    }
}
