/*
 * Display labels for loan-type fields, covering interest settings and the flags for input payment
 * authorization, productivity registration and Proagro use. They reach an entity only through a
 * MetadataType link that matches these property names.
 */
using System.ComponentModel;

namespace TelroZa.Context
{
    public sealed class TipoEmprestimoMetadata
    {
        [DisplayName("Descrição")]
        public string Descricao
        {
            get;
            set;
        }

        [DisplayName("Juros é Anual")]
        public string JurosAnual
        {
            get;
            set;
        }

        [DisplayName("Juros Inadimplência")]
        public string JurosInadimplencia
        {
            get;
            set;
        }

        [DisplayName("Indexador de Juros")]
        public string IdIndexadorJuros
        {
            get;
            set;
        }

        [DisplayName("Necessita Autorização de Pagamento de Insumos")]
        public bool NecessitaAutorizacaoPagamentoInsumos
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

        [DisplayName("Pode Acionar Proagro")]
        public bool PodeAcionarProagro
        {
            get;
            set;
        }

        /// <summary>
        /// TipoDeRecurso is declared as int, but only the name matters for the link, so this type
        /// places no constraint on the entity.
        /// </summary>
        [DisplayName("Tipo de Recurso")]
        public int TipoDeRecurso
        {
            get;
            set;
        }
    }
}
