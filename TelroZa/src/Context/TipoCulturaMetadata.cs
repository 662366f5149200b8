/*
 * Display labels for crop-type fields: the description, the unit of measure, a flag that asks for
 * the planting date, and whether the type is used in productivity registration. They apply through
 * a MetadataType link that matches these property names.
 */
using System.ComponentModel;

namespace TelroZa.Context
{
    public sealed class TipoCulturaMetadata
    {
        [DisplayName("Descrição")]
        public string Descricao
        {
            get;
            set;
        }

        [DisplayName("Unidade de Medida")]
        public string UnidadeMedida
        {
            get;
            set;
        }

        [DisplayName("Solicitar Data de Plantio")]
        public string SolicitarDataPlantio
        {
            get;
            set;
        }

        [DisplayName("Usado no Cadastro de Produtividade")]
        public bool UsadoNoCadastroDeProdutividade
        {
            get;
            set;
        }
    }
}
