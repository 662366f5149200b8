/*
 * Links TempGarantia to a separate class that labels its Descricao property, and the label is
 * applied by matching the property name.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace TelroZa.Context
{
    [MetadataType(typeof(TempGarantiaMetadata))]
    public class TempGarantia
    {
    }
    public sealed class TempGarantiaMetadata
    {
        [DisplayName("Descrição")]
        public string Descricao
        {
            get;
            set;
        }
    }
}
