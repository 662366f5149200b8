/*
 * Renders the credit solicitation page: title, a summary table of the proposal, the configured
 * body text justified, and the member signature from RelatorioProposta. It is built from an
 * already loaded Proposta, which RelatorioPropostaDeclaracoes uses to place this page before the
 * declarations.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TelroZa.BLL;
using TelroZa.Context;

namespace TelroZa.Relatorios
{
    public sealed class RelatorioPropostaSolicitacao : RelatorioPdf
    {
        public RelatorioPropostaSolicitacao(Proposta proposta) : base(proposta)
        {
        }

        protected override void Gerar()
        {
            AddTitle("SOLICITAÇÃO DE FINANCIAMENTO DE CRÉDITO RURAL / AUTORIZAÇÃO");
            AddNewLine();
            Documento.Add(TableInfo());

            AddNewLine();
            AddParagraph(ConfiguracaoBLL.CorpoSolicitacaoFinanciamento(), Alignment.Justified);

            AddNewLine();
            AddSignature();
        }

        private PdfPTable TableInfo()
        {
            // Two equal columns. Loan type, member, guarantees and value each span both columns;
            // only agency and account share a row.
            var tabela = new PdfPTable(2)
            {
                WidthPercentage = 100
            };

            var linhaUm = new PdfPCell(new Phrase(Proposta.TipoEmprestimo.Descricao))
            {
                Colspan = 2
            };

            tabela.AddCell(linhaUm);
            tabela.AddCell("Agência: " + Proposta.UnidadeAtendimento.Nome);
            tabela.AddCell("Conta Corrente: " + Proposta.Associado.ContaCorrente);

            var linhaDois = new PdfPCell(new Phrase("Associado: " + Proposta.Associado.Nome))
            {
                Colspan = 2
            };
            tabela.AddCell(linhaDois);

            // Guarantee descriptions are joined by a comma with no space; with no guarantees only
            // the label remains.
            var linhaTres = new PdfPCell(new Phrase("Garantias: " + String.Join(",", Proposta.Garantias.Select(g => g.TipoGarantia.Descricao))))
            {
                Colspan = 2
            };
            tabela.AddCell(linhaTres);

            // The c format uses the current thread culture.
            var linhaQuatro = new PdfPCell(new Phrase($"Valor da Proposta: {Proposta.Valor:c}"))
            {
                Colspan = 2
            };
            tabela.AddCell(linhaQuatro);

            return tabela;
        }
    }
}
