/*
 * PDF utilities over byte arrays: two ways to concatenate files, page stamping through
 * MarcacaoPdf, and opening a file with checks. Stamping methods take the file by ref and replace
 * it with MarcacaoPdf.NovoArquivo, so callers see the stamped bytes in their own variable. Opening
 * failures surface as ExpectedException carrying a Portuguese message.
 */
using iTextSharp.text;
using iTextSharp.text.exceptions;
using iTextSharp.text.pdf;
using BadPasswordException = iTextSharp.text.pdf.BadPasswordException;
using ParceiroRural.Domain.Components;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class PdfHelper
    {
        /// <summary>
        /// Copies every page of each input in sequence order into one document. PdfSmartCopy can
        /// share identical resources between pages. The document is closed before the bytes are
        /// read so the output is complete.
        /// </summary>
        public static byte[] Merge(this IEnumerable<byte[]> pdfs)
        {
            using (var stream = new MemoryStream())
            using (var document = new Document())
            using (var pdf = new PdfSmartCopy(document, stream))
            {
                document.Open();

                foreach (var result in pdfs)
                {
                    var reader = new PdfReader(result);

                    // iText numbers pages from 1, so the loop runs from 1 through NumberOfPages
                    // inclusive.
                    for (var i = 1; i <= reader.NumberOfPages; i++)
                    {
                        var page = pdf.GetImportedPage(reader, i);
                        pdf.AddPage(page);
                    }
                }

                document.Close();

                return stream.ToArray();
            }
        }

        public static void AdicionarPaginacao(ref byte[] arquivo)
        {
            using (var pdf = new MarcacaoPdf(arquivo))
            {
                var baseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

                foreach (var paginaAtual in pdf)
                {
                    paginaAtual.BeginText();
                    paginaAtual.SetFontAndSize(baseFont, 12);

                    // Each page gets "current/total", for example "3/10", centred at x 540 and y
                    // 20 points, near the bottom right of a portrait page.
                    var texto = $"{pdf.PaginaAtual}/{pdf.QuantidadePaginas}";
                    paginaAtual.ShowTextAligned(Element.ALIGN_CENTER, texto, 540f, 20f, 0f);

                    paginaAtual.EndText();
                }

                arquivo = pdf.NovoArquivo;
            }
        }

        public static void AdicionarCodigoDaProposta(ref byte[] arquivo, int codigo)
        {
            using (var marcacao = new MarcacaoPdf(arquivo))
            {
                var baseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

                foreach (var pdf in marcacao)
                {
                    pdf.BeginText();
                    pdf.SetFontAndSize(baseFont, 14);
                    pdf.SetTextMatrix(2, 2);

                    // Invariant culture plus left padding to six digits: 42 becomes "000042".
                    // Codes longer than six digits are left as they are.
                    var codigo_formatado = codigo.ToString(CultureInfo.InvariantCulture).PadLeft(6, '0');
                    pdf.ShowText("Número da Proposta " + codigo_formatado);
                    pdf.EndText();
                }

                arquivo = marcacao.NovoArquivo;
            }
        }

        /// <summary>
        /// A single input is returned as the same array without being parsed. With no inputs the
        /// loop never runs, the stream stays null, and the result is null.
        /// </summary>
        public static byte[] Combinar(params byte[][] arquivos)
        {
            if (arquivos.Length == 1)
            {
                return arquivos.First();
            }

            MemoryStream stream = null;
            Document document = null;
            PdfCopy writer = null;
            byte[] arquivo;

            try
            {
                for (var a = 0; a < arquivos.Length; a++)
                {
                    var reader = new PdfReader(arquivos[a]);
                    reader.ConsolidateNamedDestinations();

                    if (a == 0)
                    {
                        stream = new MemoryStream();
                        // The output page size comes from the first page of the first file. Form
                        // fields are copied per file when present.
                        document = new Document(reader.GetPageSizeWithRotation(1));
                        writer = new PdfCopy(document, stream);

                        document.Open();
                    }

                    for (var i = 1; i <= reader.NumberOfPages; i++)
                    {
                        var page = writer.GetImportedPage(reader, i);
                        writer.AddPage(page);
                    }

                    if (reader.AcroForm != null)
                    {
                        writer.CopyAcroForm(reader);
                    }

                    reader.Close();
                }
            }
            finally
            {
                // The writer and document are closed before the bytes are read, because closing
                // writes the end of the PDF. This also runs on failure, so partial output is still
                // flushed and released.
                writer?.Close();
                document?.Close();

                arquivo = stream?.ToArray();
                stream?.Close();
            }

            return arquivo;
        }

        /// <summary>
        /// The reader is returned open for the caller to dispose. A file not opened with full
        /// permissions is raised as BadPasswordException and caught below, so both that case and a
        /// real password failure produce the same locked-file message.
        /// </summary>
        internal static PdfReader AbrirPdf(this byte[] arquivo)
        {
            try
            {
                var leitor = new PdfReader(arquivo);
                PdfReader.AllowOpenWithFullPermissions = true;

                if (!leitor.IsOpenedWithFullPermissions)
                {
                    throw new BadPasswordException(string.Empty);
                }

                if (leitor.IsEncrypted())
                {
                    throw new ExpectedException("O PDF está encriptado e não pode ser lido pelo sistema");
                }

                return leitor;
            }
            catch (InvalidPdfException)
            {
                throw new ExpectedException("O PDF está corrompido e não pode ser lido pelo sistema");
            }
            catch (BadPasswordException)
            {
                throw new ExpectedException("O PDF possui senha ou está bloqueado para edição e não pode ser lido pelo sistema");
            }
        }

        /// <summary>
        /// Opens the file and immediately disposes the reader. It returns normally only when
        /// AbrirPdf accepts the file and otherwise lets the ExpectedException propagate.
        /// </summary>
        public static void ValidarPdf(this byte[] arquivo)
        {
            using (arquivo.AbrirPdf())
            { }
        }
    }
}
