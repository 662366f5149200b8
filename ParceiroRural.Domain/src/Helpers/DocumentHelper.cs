/*
 * Extensions on an iTextSharp Document that add blank lines, plain or aligned paragraphs, and a
 * signature block for a proposal. Every helper appends to the document in call order, so the
 * document must already be open and the calls must follow the intended layout order.
 */
using iTextSharp.text;
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.Helpers
{
    public static class DocumentHelper
    {
        /// <summary>
        /// The numeric values match iTextSharp's Element alignment constants, which is why
        /// AddParagraph can cast the enum straight to int.
        /// </summary>
        public enum Alignment
        {
            Undefined = -1,
            Left = 0,
            Center = 1,
            Right = 2,
            Justified = 3
        }

        /// <summary>
        /// Adds quantity single-space paragraphs and then one more newline paragraph. The default
        /// of 1 therefore adds two paragraphs, and 0 still adds one.
        /// </summary>
        public static void NewLine(this Document document, int quantity = 1)
        {
            for (var i = 0; i < quantity; i++)
            {
                AddParagraph(document, " ");
            }

            document.Add(new Paragraph("\n"));
        }

        /// <summary>
        /// Writes five centred lines in order: city and state with the creation date, a signature
        /// rule, name, document type with number, and current account. The month name is taken from
        /// App.CulturaPadrao and its first letter is uppercased. The label is CPF only for the Cpf
        /// type; any other type is labelled CNPJ.
        /// </summary>
        public static void AddSignature(this Document document, Propostas.Proposta proposta, Font font)
        {
            var associado = proposta.Associado;
            var cidade = associado.UnidadeDeAtendimento.Cidade;
            var dataDeCriacao = proposta.DataRealDeCriacao();

            var mesPorExtenso = IronBug.Helpers.StringHelper.ToUpperFirstLetter(dataDeCriacao.ToString("MMMM", App.CulturaPadrao), true);
            AddCenteredParagraph(document, $"{cidade.Nome} - {cidade.Uf}, {dataDeCriacao.Day} de {mesPorExtenso} de {dataDeCriacao.Year}", font);

            AddCenteredParagraph(document, "______________________________", font);
            AddCenteredParagraph(document, "Nome: " + associado.Nome, font);
            var tipoDocumento = associado.TipoDocumento == Gerais.Enums.TipoDeDocumento.Cpf ? "CPF" : "CNPJ";
            AddCenteredParagraph(document, tipoDocumento + ": " + associado.Documento, font);
            AddCenteredParagraph(document, "C/C: " + associado.ContaCorrente, font);
        }

        public static void AddCenteredParagraph(this Document document, string content, Font font)
        {
            AddParagraph(document, content, font, Alignment.Center);
        }

        public static void AddParagraph(this Document document, string content)
        {
            document.Add(new Paragraph(content));
        }

        public static void AddParagraph(this Document document, string content, Font font)
        {
            document.Add(new Paragraph(content, font));
        }

        public static void AddParagraph(this Document document, string content, Font font, Alignment alignment)
        {
            document.Add(new Paragraph(content, font)
            {
                Alignment = (int)alignment
            });
        }
    }
}
