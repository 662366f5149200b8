/*
 * Opens a PDF from bytes and lets a caller draw over each page by enumerating it. Each item is one
 * page's over-content layer, and PaginaAtual holds that page's 1-based number. When enumeration
 * reaches the end, the stamper is closed and the stamped document is left in NovoArquivo. Dispose
 * then closes the underlying reader.
 */
using iTextSharp.text.pdf;
using ParceiroRural.Domain.Helpers;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace ParceiroRural.Domain.Components
{
    internal sealed class MarcacaoPdf : IEnumerable<PdfContentByte>, IEnumerable, System.IDisposable
    {
        private readonly PdfReader _leitor;
        public int QuantidadePaginas => _leitor.NumberOfPages;
        public int PaginaAtual { get; private set; }
        public byte[] NovoArquivo { get; private set; }

        public MarcacaoPdf(byte[] arquivo)
        {
            _leitor = PdfHelper.AbrirPdf(arquivo);
        }

        public IEnumerator<PdfContentByte> GetEnumerator()
        {
            using (MemoryStream temporario = new MemoryStream())
            using (PdfStamper escritor = new PdfStamper(_leitor, temporario))
            {
                for (PaginaAtual = 1; PaginaAtual <= QuantidadePaginas; PaginaAtual++)
                {
                    yield return escritor.GetOverContent(PaginaAtual);
                }

                // Runs only when the caller enumerates every page; stopping early leaves
                // NovoArquivo without the stamped result.
                escritor.Close();

                NovoArquivo = temporario.ToArray();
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
}
