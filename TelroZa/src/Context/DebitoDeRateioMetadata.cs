/*
 * Attaches display labels and formats to the DebitoDeRateio entity by pointing its partial
 * declaration at a metadata class whose properties carry only attributes and match the entity's
 * members by name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TelroZa.Context {
    [MetadataType(typeof(DebitoDeRateioMetadata))]
    public sealed partial class DebitoDeRateio { }

    public sealed class DebitoDeRateioMetadata {
        
        [Display(Name = "Rateio")]
        public string IdRateio { get; set; }

        [Display(Name = "Data de Débito"), DisplayFormat(DataFormatString = "{0:d}")]
        public string DataDeDebito { get; set; }

        /// <summary>
        /// Renders the amount as currency using the current culture's symbol and separators.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:C}")]
        public string Valor { get; set; }

        [Display(Name = "Descrição")]
        public string Descricao { get; set; }
    }
}
