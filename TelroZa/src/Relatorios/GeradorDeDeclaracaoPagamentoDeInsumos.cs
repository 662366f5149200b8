/*
 * Adds a debit authorization page for farm inputs when the proposal records that inputs came from
 * the supplier cooperative. It runs in order: titles, a two-column information table built from
 * proposal data, the authorization text with blanks for amount and invoice numbers, the signature,
 * and a footer. The footer holds the cashier posting instructions and an information
 * classification line. The cooperative's legal name and tax number come from a discharge-term
 * template object.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;
using TelroZa.Context;
using TelroZa.Relatorios.Componentes.RelatorioTermoQuitacao;

namespace TelroZa.Relatorios
{
    /// <summary>
    /// Authorization for the cooperative to debit the borrower's account for farm inputs bought
    /// from Melririo.
    /// </summary>
    public sealed class GeradorDeDeclaracaoPagamentoDeInsumos : RelatorioProposta, IGeradorDeRelatorio
    {
        /// <summary>
        /// The template is created once per generator. It is only read for the cooperative name and
        /// tax number in the body text.
        /// </summary>
        readonly TemplateNormalTermoQuitacao _template;

        public GeradorDeDeclaracaoPagamentoDeInsumos(Proposta proposta, Document documento)
            : base(proposta, documento)
        {
            _template = new TemplateNormalTermoQuitacao();
        }

        public bool DeveSerAdicionado()
        {
            // Unlike the list-driven declarations, the page is included based on a flag on the
            // proposal itself.
            return Proposta.UtilizouInsumosMelririo;
        }

        /// <summary>
        /// The signature comes after the blanks the borrower fills in and before the footer. Moving
        /// it would put the footer above the signature.
        /// </summary>
        public void Adicionar()
        {
            AddNewPage();

            AdicionarTitulo();

            AddNewLine(2);

            AdicionarTabelaInformacoes();

            AddNewLine(1);

            AdicionarCorpo();

            AddNewLine(2);

            AddSignature();

            AddNewLine(1);

            AdicionarRodape();
        }

        private void AdicionarTitulo()
        {
            AddTitle("PAGAMENTO DE INSUMOS CUSTEIOS - CRÉDITO RURAL");
            AddTitle("AUTORIZAÇÃO");
        }

        private void AdicionarTabelaInformacoes()
        {
            // The table has two equal columns. Rows that need the full width use Colspan = 2.
            var tabela = new PdfPTable(new float[] { 50, 50 });

            tabela.WidthPercentage = 100;

            // The loan type description spans both columns. Agency and checking account then take
            // one cell each on the next row.
            tabela.AddCell(new PdfPCell(new Phrase { new Paragraph(Proposta.TipoEmprestimo.Descricao) }) { Colspan = 2 });

            tabela.AddCell(new Phrase { new Paragraph("Agência: " + Proposta.Associado.UnidadeAtendimento.Nome) });
            tabela.AddCell(new Phrase { new Paragraph("Conta Corrente: " + Proposta.Associado.ContaCorrente) });

            tabela.AddCell(new PdfPCell(new Phrase { new Paragraph("Associado: " + Proposta.Associado.Nome) }) { Colspan = 2 });

            // All guarantee type descriptions are joined with ", ". With no guarantees the cell
            // reads just "Garantias: ".
            tabela.AddCell(new PdfPCell(new Phrase { new Paragraph("Garantias: " + string.Join(", ", Proposta.Garantias.Select(q => q.TipoGarantia.Descricao))) }) { Colspan = 2 });

            // The title number is read through AnaliseCelulaDigitacao, so that object must be
            // loaded for the proposal.
            tabela.AddCell(new PdfPCell(new Phrase { new Paragraph("Título Nº: " + Proposta.AnaliseCelulaDigitacao.NumeroCedulaSiac) }) { Colspan = 2 });

            Documento.Add(tabela);
        }

        private void AdicionarCorpo()
        {
            // These paragraphs go straight to Documento with the default font, not through
            // AddParagraph, so they do not get the helper's formatting.
            Documento.Add(new Paragraph(
                "AUTORIZO a " + _template.DenominacaoSocialCooperativa + " (CNPJ nº " + _template.CnpjCooperativa + "), a debitar em minha conta-corrente acima mencionada, o valor relativo aos insumos agrícolas adquiridos junto a Melririo - Cooperativa Agroindustrial, de acordo com número das notas fiscais por ela apresentadas."));

            AddNewLine(1);

            Documento.Add(new Paragraph(
                "Estou ciente de que as notas fiscais, para que surta os efeitos legais de comprovações finaceiras deverão ser faturadas em meu nome, e que as notas fiscais em nome de terceiros não serão aceitas para efeito de comprovação."));

            AddNewLine(2);

            AddParagraph("Valor Autorizado R$: _________________________________________________________");

            AddNewLine(1);

            AddParagraph("Notas fiscais sob números: ____________________________________________________");

            AddCenteredParagraph("(Preenchimento Obrigatório)");
        }

        private void AdicionarRodape()
        {
            // SpacingAfter on the label and on the table keeps the posting box apart from the
            // label and from the classification line.
            Documento.Add(new Paragraph("Lançamento caixa Belterel", Font12Normal) { SpacingAfter = 10 });

            // The box is half the page width and aligned left. Its single cell holds the debit and
            // credit codes in 8-point type.
            var tabela = new PdfPTable(1) { WidthPercentage = 50, HorizontalAlignment = Element.ALIGN_LEFT, SpacingAfter = 5 };

            tabela.AddCell(new PdfPCell(new Phrase { new Paragraph("Débito c/c do produtor por caixa com código 130.\n\nCrédito por caixa c/c Melririo com código 530, identificando nome depositante.", Font8Normal) }));

            Documento.Add(tabela);

            // The classification label is normal weight, and its value is added as a bold Chunk so
            // both sit on one centered line.
            var classificacao = new Paragraph("Classificação da Informação: ", Font10Normal) { Alignment = Element.ALIGN_CENTER };
            classificacao.Add(new Chunk("Uso Irrestrito", Font10Negrito));

            Documento.Add(classificacao);
        }
    }
}
