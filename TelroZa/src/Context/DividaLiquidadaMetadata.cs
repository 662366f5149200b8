/*
 * Gives the DividaLiquidada entity its Portuguese display labels through a metadata class linked
 * by MetadataType, whose property names must match the entity's members.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TelroZa.Context {
    [MetadataType(typeof(DividaLiquidadaMetadata))]
    public sealed partial class DividaLiquidada { }

    public sealed class DividaLiquidadaMetadata {

        [Display(Name = "Instrumento")]
        public string TipoDeInstrumentoDeCredito { get; set; }

        [Display(Name = "Nº Título que está se liberando a garantia")]
        public string NumeroDoTitulo { get; set; }

        /// <summary>
        /// Unlike DataDeDebito in the rateio metadata, no DisplayFormat is set on these dates, so
        /// they show with their default formatting.
        /// </summary>
        [Display(Name = "Data da Celebração")]
        public string DataDaCelebracao { get; set; }

        [Display(Name = "Data de Vencimento")]
        public string DataDeVencimento { get; set; }

        [Display(Name = "Valor Original")]
        public string ValorOriginal { get; set; }
    }
}
