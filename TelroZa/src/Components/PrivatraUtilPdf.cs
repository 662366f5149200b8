/*
 * Stamps text onto every page of a PDF, merges several PDFs, and checks that a PDF can be opened
 * for editing. MarcacaoPdf opens the bytes through AbrirPdf and, when enumerated, yields the
 * over-content layer of each page in order. It exposes the current page number during the loop. It
 * sets NovoArquivo only after the loop ends. AdicionarPaginacao and AdicionarCodigoDaProposta draw
 * on each yielded layer, then replace the caller's array with NovoArquivo. AbrirPdf turns iText
 * open failures into ExpectedException messages.
 */
using iTextSharp.text;
using iTextSharp.text.exceptions;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DraleVel.Domain.Excecoes;

namespace TelroZa.Components
{
    /// <summary>
    /// Callers must enumerate to the end before reading NovoArquivo. The stamper is closed, and the
    /// bytes are copied, only when the iterator finishes.
    /// </summary>
    internal sealed class MarcacaoPdf : IEnumerable<PdfContentByte>, IDisposable
    {
        private readonly PdfReader _leitor;

        public int QuantidadePaginas { get { return _leitor.NumberOfPages; } }

        /// <summary>
        /// This is 1-based and advances with each yielded page, so a loop body can read the number
        /// of the page it is drawing on.
        /// </summary>
        public int PaginaAtual { get; private set; }

        public Byte[] NovoArquivo { get; private set; }

        public MarcacaoPdf(Byte[] arquivo)
        {
            _leitor = PrivatraUtilPdf.AbrirPdf(arquivo);
        }

        public IEnumerator<PdfContentByte> GetEnumerator()
        {
            using (var memoria = new MemoryStream())
            {
                using (var marcador = new PdfStamper(_leitor, memoria))
                {

                    for (PaginaAtual = 1; PaginaAtual <= QuantidadePaginas; PaginaAtual++)
                        yield return marcador.GetOverContent(PaginaAtual);
                }

                NovoArquivo = memoria.ToArray();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            _leitor.Close();
        }
    }

    public static class PrivatraUtilPdf
    {
        public static void AdicionarPaginacao(ref Byte[] arquivo)
        {
            using (var marcacao = new MarcacaoPdf(arquivo))
            {
                var fonte = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);

                foreach (var carimbo in marcacao)
                {
                    carimbo.BeginText();
                    carimbo.SetFontAndSize(fonte, 12);

                    var texto = string.Format("{0}/{1}", marcacao.PaginaAtual, marcacao.QuantidadePaginas);
                    // The text is centered at x 540, y 20 in PDF points. For example, page 3 of 10
                    // shows "3/10".
                    carimbo.ShowTextAligned(PdfContentByte.ALIGN_CENTER, texto, 540, 20, 0);

                    carimbo.EndText();
                }

                arquivo = marcacao.NovoArquivo;
            }
        }

        public static void AdicionarCodigoDaProposta(ref Byte[] arquivo, Int32 codigo)
        {
            using (var marcacao = new MarcacaoPdf(arquivo))
            {
                var fonte = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);

                foreach (var carimbo in marcacao)
                {
                    carimbo.BeginText();
                    carimbo.SetFontAndSize(fonte, 14);

                    // The text matrix offset (2, 2) puts the text near the bottom-left corner of
                    // the page.
                    carimbo.SetTextMatrix(2, 2);
                    // The invariant-culture code is padded to six digits, so 42 becomes "Número da
                    // Proposta 000042". PadLeft never truncates longer codes.
                    carimbo.ShowText("Número da Proposta " + codigo.ToString(CultureInfo.InvariantCulture).PadLeft(6, '0'));

                    carimbo.EndText();
                }

                arquivo = marcacao.NovoArquivo;
            };
        }

        public static Byte[] Combinar(params Byte[][] arquivos)
        {
            // A single file is returned unchanged, without being opened or re-encoded.
            if (arquivos.Length == 1)
                return arquivos.First();

            MemoryStream arquivoFinalStream = null;
            Document arquivoFinalDoc = null;
            PdfCopy arquivoFinalCopy = null;

            Byte[] arquivoFinal;

            try
            {
                for (int i = 0; i < arquivos.Length; i++)
                {
                    var leitorTemp = new PdfReader(arquivos[i]);
                    leitorTemp.ConsolidateNamedDestinations();

                    if (i == 0)
                    {
                        arquivoFinalStream = new MemoryStream();
                        var primeiraPagina = leitorTemp.GetPageSizeWithRotation(1);
                        // The output document takes its initial page size from the first page of
                        // the first file.
                        arquivoFinalDoc = new Document(primeiraPagina);

                        arquivoFinalCopy = new PdfCopy(arquivoFinalDoc, arquivoFinalStream);
                        arquivoFinalDoc.Open();
                    }

                    for (int j = 1; j <= leitorTemp.NumberOfPages; j++)
                    {
                        var paginaImportada = arquivoFinalCopy.GetImportedPage(leitorTemp, j);
                        arquivoFinalCopy.AddPage(paginaImportada);
                    }

                    // Form fields are copied only from files that have an AcroForm.
                    if (leitorTemp.AcroForm != null)
                        arquivoFinalCopy.CopyAcroForm(leitorTemp);

                    leitorTemp.Close();
                }
            }
            finally
            {
                if (arquivoFinalCopy != null)
                    arquivoFinalCopy.Close();

                if (arquivoFinalDoc != null)
                    arquivoFinalDoc.Close();

                // The bytes are read after the copy and the document are closed, so the finished
                // PDF is captured.
                arquivoFinal = arquivoFinalStream.ToArray();
                arquivoFinalStream.Close();
            }

            return arquivoFinal;
        }

        /// <summary>
        /// Wraps the three iText outcomes as ExpectedException with user-facing messages: corrupt,
        /// encrypted, or password-protected/locked. Lacking full permissions is raised as
        /// BadPasswordException, so it is caught below and reported with the password message.
        /// </summary>
        internal static PdfReader AbrirPdf(this Byte[] arquivo)
        {
            try
            {
                var leitor = new PdfReader(arquivo);

                if (!leitor.IsOpenedWithFullPermissions)
                    throw new iTextSharp.text.pdf.BadPasswordException("");

                if (leitor.IsEncrypted())
                    throw new ExpectedException("O PDF está encriptado e não pode ser lido pelo sistema");

                return leitor;
            }
            catch (InvalidPdfException)
            {
                throw new ExpectedException("O PDF está corrompido e não pode ser lido pelo sistema");
            }
            catch (iTextSharp.text.pdf.BadPasswordException)
            {
                throw new ExpectedException("O PDF possui senha ou está bloqueado para edição e não pode ser lido pelo sistema");
            }
        }

        /// <summary>
        /// Opens the file only to trigger AbrirPdf's checks, then closes the reader.
        /// </summary>
        public static void ValidarPdf(this Byte[] arquivo)
        {
            var leitor = AbrirPdf(arquivo);
            leitor.Close();
        }
    }
}
