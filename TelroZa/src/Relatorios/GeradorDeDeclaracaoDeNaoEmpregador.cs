/*
 * Builds the PDF page for a signed declaration that the borrower is up to date with federal taxes
 * and has never been an employer. The text is fixed and has no proposal data in it. It is drawn
 * with the inherited page, title, spacing and signature helpers.
 */
using iTextSharp.text;
using TelroZa.Context;

namespace TelroZa.Relatorios
{
    public sealed class GeradorDeDeclaracaoDeNaoEmpregador : RelatorioProposta, IGeradorDeRelatorio
    {
        public GeradorDeDeclaracaoDeNaoEmpregador(Proposta proposta, Document documento) : base(proposta, documento)
        {
        }

        /// <summary>
        /// Returns false whatever the proposal or declaration list, so a caller that gates on this
        /// check never adds the page.
        /// </summary>
        public bool DeveSerAdicionado()
        {
            return false;
        }

        public void Adicionar()
        {
            // The order of calls is the page layout: new page, title, blank lines, body text,
            // blank lines, then signature. Every paragraph follows the current page.
            AddNewPage();

            AddTitle("DECLARAÇÃO");

            AddNewLine(4);

            AddParagraph(
                "            Declaro, para efeito do disposto no art. 1º, inciso V e parágrafo 1º , alínea “c” , do Decreto nº 99.476, de 24.08.90, que estou quite com a Fazenda Federal, quanto aos tributos e contribuições federais, inclusive a multas e outras imposições pecuniárias. Declaro, também, que não me constituo em firma individual, bem como que não sou, nem nunca fui, contribuinte da previdência social como empregador e que não mantenho ou mantive, a meu serviço segurados empregados ou trabalhadores avulsos, não estando, portanto, sujeito ao cumprimento da exigência de apresentação de Certidão Negativa de Débito - CND , a que alude o art. 10 da Lei nº 8.870, de 15.04.94, para fins de obtenção de crédito junto ao BANBELTEREL S/A. Estou ciente de que o parágrafo 2º, do art. 1º, do Decreto referido determina a aplicação das sanções civis, administrativas e criminais cabíveis, na hipótese de falsidade da declaração.",
                Relatorio.Alignment.Justified);

            AddNewLine(5);

            AddSignature();
        }
    }
}
