/*
 * Contract pairing an iTextSharp Document with an add-condition check and an add action.
 */
using iTextSharp.text;

namespace TelroZa.Relatorios
{
    public interface IGeradorDeRelatorio
    {
        bool DeveSerAdicionado();
        void Adicionar();
        Document Documento { get; }
    }
}
