/*
 * Turns a report into PDF bytes held in memory. Construction loads or receives the proposal,
 * attaches a PdfWriter to Documento over a MemoryStream and opens the document, so content can be
 * added at once. GetBytes then runs the subclass's Gerar, closes the document and returns the
 * buffer.
 */
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TelroZa.BLL;
using TelroZa.Context;

namespace TelroZa.Relatorios
{
    public abstract class RelatorioPdf : RelatorioProposta
    {
        private readonly MemoryStream _memoria = new MemoryStream();
        private Boolean _documentoEncerradoComSucesso;

        protected abstract void Gerar();

        protected RelatorioPdf(Int32 idProposta) : this(PropostaBLL.DeveExistirProposta(idProposta))
        {
        }

        protected RelatorioPdf(Proposta proposta) : base(proposta)
        {
            Init();
        }

        protected RelatorioPdf(Proposta proposta, Document document) : base(proposta, document)
        {
            Init();
        }

        private void Init()
        {
            Documento.AddTitle("SOLICITAÇÃO DE FINANCIAMENTO DE CRÉDITO RURAL / AUTORIZAÇÃO");
            Documento.AddAuthor("Belterel Sydavia");
            
            var writer = PdfWriter.GetInstance(Documento, _memoria);
            // Keeps the MemoryStream open after the document closes, so GetBytes can copy it and
            // then close it itself.
            writer.CloseStream = false;

            Documento.Open();
        }

        public virtual Byte[] GetBytes()
        {
            Gerar();

            EncerrarDocumento();

            // If closing failed, the caller gets an empty array instead of an exception;
            // RelatorioPropostaDeclaracoes treats length zero as having no content.
            var resultado = _documentoEncerradoComSucesso ? _memoria.ToArray() : Array.Empty<Byte>();
            _memoria.Close();

            return resultado;
        }

        /// <summary>
        /// Any exception from Close is swallowed and recorded only in the flag.
        /// </summary>
        private void EncerrarDocumento()
        {
            try
            {
                Documento.Close();
                _documentoEncerradoComSucesso = true;
            }
            catch
            {
                _documentoEncerradoComSucesso = false;
            }
        }
    }
}
