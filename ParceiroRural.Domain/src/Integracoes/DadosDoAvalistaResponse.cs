/*
 * Sealed data record of a name, a document and two decimal amounts, compared by value across all
 * four properties.
 */
namespace ParceiroRural.Domain.Integracoes {
    public sealed record DadosDoAvalistaResponse {
        public string Nome { get; set; }
        public string Documento { get; set; }
        public decimal ValorBacenCusteioTotal { get; set; }
        public decimal ValorPatrimonial { get; set; }
    }
}
