/*
 * Produces an A4 PDF of attachment recommendations for one loan type. It starts with a title
 * holding the type's description, then, for each applicable attachment in description order, gives
 * its heading, its tip text and a bulleted list of its active fields. Obrigatorio marks mandatory
 * attachments and fields with a red asterisk. Gerar stores the requested id and the loaded type in
 * fields before querying, so each call overwrites that state.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using System.Data.Entity;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeRecomendacoesPorAnexo : IRelatorioDeRecomendacoesPorAnexo
    {
        private readonly IParceiroRuralContext _context;

        public RelatorioDeRecomendacoesPorAnexo(IParceiroRuralContext context)
        {
            _context = context;
        }

        private int _idTipoEmprestimo;
        private Domain.TiposDeEmprestimos.TipoDeEmprestimo _tipoDeEmprestimo;

        /// <summary>
        /// Fonts are created once per instance and reused for every paragraph and chunk.
        /// </summary>
        private readonly Font _header1 = FontFactory.GetFont("Arial", 14, Font.BOLD);
        private readonly Font _header2 = FontFactory.GetFont("Arial", 10, new BaseColor(0, 123, 255));
        private readonly Font _default = FontFactory.GetFont("Arial", 10, Font.NORMAL);
        private readonly Font _mandatory = FontFactory.GetFont("Arial", 10, Font.NORMAL, new BaseColor(163, 21, 21));

        public byte[] Gerar(int idTipoEmprestimo)
        {
            _idTipoEmprestimo = idTipoEmprestimo;
            // First throws if no loan type has this id, so an unknown id produces no document.
            _tipoDeEmprestimo = _context.TiposDeEmprestimo.First(q => q.Id == _idTipoEmprestimo);

            var locaisDeUso = new[]
            {
                LocalDeUso.Proposta,
                LocalDeUso.AnaliseTecnica,
                LocalDeUso.Garantia
            };

            // An attachment applies when it is active, is used in one of the three places above,
            // and is either linked to this loan type or linked to no type at all.
            var anexos = _context.AnexosNecessarios
                .Where(q => q.Ativo &&
                    locaisDeUso.Contains(q.LocalUso) &&
                    (q.AnexoNecessarioTiposDeEmprestimo.Select(ate => ate.IdTipoEmprestimo).Any(id => id == _idTipoEmprestimo) ||
                     !q.AnexoNecessarioTiposDeEmprestimo.Any())
                )
                .OrderBy(q => q.Descricao);

            using (var memoryStream = new MemoryStream())
            {
                var document = new Document(PageSize.A4);

                var writer = PdfWriter.GetInstance(document, memoryStream);
                writer.PageEvent = new PageEvent();

                document.Open();

                document.Add(new Paragraph("Recomendações para " + _tipoDeEmprestimo.Descricao, _header1));

                foreach (var anexo in anexos)
                {
                    var paragraph = new Paragraph();

                    paragraph.Add(new Chunk(anexo.Descricao, _header2));
                    paragraph.Add(Obrigatorio(anexo.Obrigatorio));

                    document.Add(paragraph);
                    document.Add(new Paragraph(anexo.DicaAoAnexar, _default));

                    // An unnumbered list with a symbol indent of 10, shown with a bullet symbol.
                    var list = new List(false, 10)
                    {
                        IndentationLeft = 10
                    };

                    list.SetListSymbol("•");

                    foreach (var campo in anexo.Campos.Where(q => q.Ativo).OrderBy(q => q.Nome))
                    {
                        var phrase = new Phrase();
                        phrase.Add(new Chunk(campo.Nome, _default));
                        phrase.Add(Obrigatorio(campo.Obrigatorio));

                        list.Add(new ListItem(phrase));
                    }

                    document.Add(list);
                }

                // Close finishes writing the PDF into the stream; reading the bytes before this
                // would give an incomplete file.
                document.Close();

                return memoryStream.ToArray();
            }
        }

        private Chunk Obrigatorio(bool obrigatorio) => new Chunk(obrigatorio ? " *" : "", _mandatory);
    }
}
