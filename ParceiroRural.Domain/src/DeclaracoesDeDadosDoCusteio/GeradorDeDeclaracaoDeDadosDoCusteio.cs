/*
 * Builds an A4 PDF declaration for a proposal that has insurance or Proagro, listing its soil,
 * soil AD, cultivar and management types. Gerar loads the proposal from the context and returns an
 * empty array when the preconditions fail. Otherwise it assembles the listing text and writes the
 * title, a fixed statement, the listing and the signature through DocumentHelper, then returns the
 * PDF bytes.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Relatorios;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Linq;

namespace ParceiroRural.Domain.DeclaracoesDeDadosDoCusteio
{
    internal sealed class GeradorDeDeclaracaoDeDadosDoCusteio : IGeradorDeDeclaracaoDeDadosDoCusteio
    {
        private readonly IParceiroRuralContext _context;
        private readonly Font _header1 = FontFactory.GetFont("Arial", 14, Font.BOLD);
        private readonly Font _default = FontFactory.GetFont("Arial", 12, Font.NORMAL);

        public GeradorDeDeclaracaoDeDadosDoCusteio(IParceiroRuralContext context)
        {
            _context = context;
        }

        public byte[] Gerar(int idProposta)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == idProposta);
            // An empty array is returned when the proposal is not found, when TemProtec or
            // TemSeguroOuProagro is unset, or when TemSeguroOuProagro is false; the caller gets no
            // PDF in any of these cases.
            if(proposta?.TemProtec == null || proposta?.TemSeguroOuProagro == null || !proposta.TemSeguroOuProagro.GetValueOrDefault())
            {
                return Array.Empty<byte>();
            }

            #region SwitchCase
            // Each characteristic that is set adds one line ending in a newline; when none is set
            // the text stays empty and an empty paragraph is written.
            var texto = string.Empty;
            if (proposta.TipoDeSolo != null)
            {
                texto += $"Tipo de solo: {proposta.TipoDeSolo.Nome}\n";
            }
            if (proposta.TipoDeAdDoSolo != null)
            {
                texto += $"Tipo de AD do solo: {proposta.TipoDeAdDoSolo.Nome}\n";
            }
            if (proposta.TipoDeCultivar != null)
            {
                texto += $"Tipo de cultivar: {proposta.TipoDeCultivar.Nome}\n";
            }
            if (proposta.TipoDeManejo != null)
            {
                texto += $"Tipo de manejo: {proposta.TipoDeManejo.Nome}\n";
            }
            #endregion

            using (var stream = new MemoryStream())
            {
                Document document = new Document(PageSize.A4);
                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                writer.PageEvent = new PageEvent();
                // The document must be opened before any paragraph is added to it.
                document.Open();
                DocumentHelper.NewLine(document, 2);
                DocumentHelper.AddParagraph(document, "DECLARAÇÃO", _header1, DocumentHelper.Alignment.Center);
                DocumentHelper.NewLine(document, 1);
                DocumentHelper.AddParagraph(document, "Declaro para os devidos fins, que são verdadeiras as informações prestadas abaixo, para " +
                                                      "finalidade da contratação de meu custeio agrícola com seguro, conforme exigência do Banco Central do Brasil.", _default);
                DocumentHelper.NewLine(document, 1);
                DocumentHelper.AddParagraph(document, texto, _default);
                DocumentHelper.NewLine(document, 1);
                DocumentHelper.AddSignature(document, proposta, _default);
                // Closing the document finishes writing the PDF into the stream, so it must come
                // before ToArray.
                document.Close();

                return stream.ToArray();
            }
        }
    }
}
