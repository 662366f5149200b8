/*
 * Display labels for proposal fields. They are matched by property name to a type that links this
 * class through MetadataType. The property types here only carry the attributes and need not match
 * the entity's own types.
 */
using System.ComponentModel;

namespace TelroZa.Context
{
    public sealed class PropostaMetadata
    {
        [DisplayName("Código da proposta no Análise de Crédito")]
        public string CodigoNoAnalise
        {
            get;
            set;
        }

        [DisplayName("Proponente")]
        public string IdAssociado
        {
            get;
            set;
        }

        [DisplayName("Técnico / Agrônomo")]
        public string IdTecnicoAgronomo
        {
            get;
            set;
        }

        [DisplayName("Linha de crédito")]
        public string IdTipoEmprestimo
        {
            get;
            set;
        }

        /// <summary>
        /// Has the same label, Cultura, as IdTipoDeCultura, so the two fields read the same
        /// wherever the label is shown.
        /// </summary>
        [DisplayName("Cultura")]
        public string IdTipoSubcultura
        {
            get;
            set;
        }

        [DisplayName("Cultura")]
        public string IdTipoDeCultura
        {
            get;
            set;
        }

        [DisplayName("Agência")]
        public string IdUnidadeAtendimento
        {
            get;
            set;
        }

        [DisplayName("Versão")]
        public string Versao
        {
            get;
            set;
        }

        [DisplayName("Quantidade")]
        public string QuantidadeUnidadeMedida
        {
            get;
            set;
        }

        [DisplayName("Justificativa Serasa")]
        public string JustificativaSerasa
        {
            get;
            set;
        }

        /// <summary>
        /// Whatever is shown to users for the financed amount is exactly this text, accents
        /// included.
        /// </summary>
        [DisplayName("Valor financiado")]
        public string Valor
        {
            get;
            set;
        }

        [DisplayName("Numero de parcelas da operação")]
        public string NumeroDeParcelasDaOperacao
        {
            get;
            set;
        }
    }
}
