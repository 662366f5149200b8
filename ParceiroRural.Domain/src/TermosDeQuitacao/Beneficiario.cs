/*
 * Holds a beneficiary of a release term, with a name, a document and its type, address fields, and
 * the linked term.
 */
using ParceiroRural.Domain.TermosDeQuitacao.Enums;

namespace ParceiroRural.Domain.TermosDeQuitacao
{
    public class Beneficiario
    {
        public int Id { get; set; }
        public string Nome{ get; set; }
        public TipoDeDocumentoDoTermoDeQuitacao TipoDocumento { get; set; }
        public string Documento{ get; set; }
        public string Endereco { get; set; }
        public string Cidade { get; set; }
        public string Cep { get; set; }
        public string Bairro { get; set; }
        public virtual TermoDeQuitacao TermoDeQuitacao { get; set; }
    }
}
