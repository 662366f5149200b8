/*
 * Display labels for the guarantee type's Descricao and SolicitarGrau fields, applied to any type
 * that links this class through MetadataType.
 */
using System.ComponentModel;

namespace TelroZa.Context
{
    public sealed class TipoGarantiaMetadata
    {
        [DisplayName("Descrição")]
        public string Descricao
        {
            get;
            set;
        }

        [DisplayName("Solicitar Grau")]
        public string SolicitarGrau
        {
            get;
            set;
        }
    }
}
