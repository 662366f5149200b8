/*
 * Reads three status flags off a kit: reopened when it has any history entry, single file printed
 * when a print date is set, and scanned document sent when the file name is not blank.
 */
using iTextSharp.text;
using iTextSharp.text.exceptions;
using iTextSharp.text.pdf;
using ParceiroRural.Domain.Components;
using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class KitHelper
    {
        public static bool Reaberto(this Kits.Kit kit)
        {
            return kit.HistoricosDoKit.Any();
        }

        public static bool ArquivoUnicoImpresso(this Kits.Kit kit)
        {
            return kit.DataImpresso.HasValue;
        }

        public static bool DocumentoDigitalizadoEnviado(this Kits.Kit kit)
        {
            return !string.IsNullOrWhiteSpace(kit.NomeArquivo);
        }
    }
}
