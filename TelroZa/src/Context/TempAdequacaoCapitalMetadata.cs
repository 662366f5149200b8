/*
 * Declares TempAdequacaoCapital and links it by MetadataType to a separate class whose DisplayName
 * attributes label its capital-adequacy fields. The declaration carries only the link, and each
 * label applies to the property with the same name.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace TelroZa.Context
{
    [MetadataType(typeof(TempAdequacaoCapitalMetadata))]
    public class TempAdequacaoCapital
    {
    }

    public sealed class TempAdequacaoCapitalMetadata
    {
        [DisplayName("Capitalização imediata")]
        public string CapitalizacaoImediata
        {
            get;
            set;
        }

        [DisplayName("Quantidade de parcelas")]
        public string QuantidadeParcelas
        {
            get;
            set;
        }

        [DisplayName("Valor de cada parcela")]
        public string ValorCadaParcela
        {
            get;
            set;
        }

        [DisplayName("Observações")]
        public string Observacao
        {
            get;
            set;
        }
    }
}
