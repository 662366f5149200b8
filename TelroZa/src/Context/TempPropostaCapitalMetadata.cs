/*
 * Links TempProposta to TempPropostaCapitalMetadata, whose DisplayName attributes label ownership,
 * renegotiation, budget and agricultural fields. The metadata class name does not follow the
 * linked type's name, so it is found only through this MetadataType attribute.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace TelroZa.Context
{
    [MetadataType(typeof(TempPropostaCapitalMetadata))]
    public class TempProposta
    {
    }

    public sealed class TempPropostaCapitalMetadata
    {
        [DisplayName("Proprietário")]
        public string Proprietario
        {
            get;
            set;
        }

        [DisplayName("Prorrogou safras anteriores")]
        public string ProrrogouSafrasAnteriores
        {
            get;
            set;
        }

        [DisplayName("Valor da prorrogação no Belterel")]
        public string ValorProrrogacaoBelterel
        {
            get;
            set;
        }

        [DisplayName("Valor da prorrogação em outras instituições")]
        public string ValorProrrogacaoOutrasInstituicoes
        {
            get;
            set;
        }

        [DisplayName("Receita prevista")]
        public string ReceitaPrevista
        {
            get;
            set;
        }

        [DisplayName("Dívidas")]
        public string Dividas
        {
            get;
            set;
        }

        /// <summary>
        /// Several labels differ from their property names, so ValorManutencaoFamiliar shows only
        /// as the family-upkeep label, and searching by label will not find the property name.
        /// </summary>
        [DisplayName("Manutenção familiar")]
        public string ValorManutencaoFamiliar
        {
            get;
            set;
        }

        [DisplayName("Aplicação")]
        public string ValorAplicacao
        {
            get;
            set;
        }

        [DisplayName("Seguro")]
        public string ValorSeguro
        {
            get;
            set;
        }

        /// <summary>
        /// OutrosProdutosNegociados shows only as Outros, and both ValorSeguro and SeguroAgricola
        /// carry Seguro in their labels, so the labels alone do not tell these fields apart.
        /// </summary>
        [DisplayName("Outros")]
        public string OutrosProdutosNegociados
        {
            get;
            set;
        }

        [DisplayName("É custeio agrícola")]
        public string CusteioAgricola
        {
            get;
            set;
        }

        [DisplayName("Seguro agrícola")]
        public string SeguroAgricola
        {
            get;
            set;
        }

        [DisplayName("Zoneamento agrícola")]
        public string ZoneamentoAgricola
        {
            get;
            set;
        }
    }
}
