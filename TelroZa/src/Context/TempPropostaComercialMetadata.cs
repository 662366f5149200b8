/*
 * Links TempPropostaComercial to a separate class that labels its commercial terms: interest
 * indexer, contract number, two term limits and two interest rates. Prazo is the validity term of
 * the credit limit, while PrazoOperacao is the maximum term of each operation.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace TelroZa.Context
{
    [MetadataType(typeof(TempPropostaComercialMetadata))]
    public class TempPropostaComercial
    {
    }
    public sealed class TempPropostaComercialMetadata
    {
        [DisplayName("Indexador de Juros")]
        public string IdIndexadorJuros
        {
            get;
            set;
        }

        [DisplayName("Número do contrato")]
        public string NumeroContrato
        {
            get;
            set;
        }

        [DisplayName("Prazo máximo das operações de crédito")]
        public string PrazoOperacao
        {
            get;
            set;
        }

        [DisplayName("Prazo de vigência do limite de crédito")]
        public string Prazo
        {
            get;
            set;
        }

        /// <summary>
        /// Labels the flag for a monthly rate, whereas TipoEmprestimoMetadata labels its JurosAnual
        /// flag as an annual one.
        /// </summary>
        [DisplayName("Juros é mensal")]
        public string JurosMensal
        {
            get;
            set;
        }

        [DisplayName("Taxa de juros normal")]
        public string Juros
        {
            get;
            set;
        }

        /// <summary>
        /// The label text ends with a trailing space, exactly as written here.
        /// </summary>
        [DisplayName("Taxa de juros inadimplência ")]
        public string JurosInadimplencia
        {
            get;
            set;
        }
    }
}
