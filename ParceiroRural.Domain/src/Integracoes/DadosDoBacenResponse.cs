/*
 * Sealed data record with settable properties and no behavior, compared by value across all seven
 * fields.
 */
namespace ParceiroRural.Domain.Integracoes {
    public sealed record DadosDoBacenResponse {
        public string CodigoAgencia { get; set; }
        public string Documento { get; set; }
        public string Nome { get; set; }
        public decimal ValorBacenCusteioAcima360dias { get; set; }
        public decimal ValorBacenCusteioAte360dias { get; set; }
        /// <summary>
        /// Set independently; nothing here derives this total from the two amounts above or checks
        /// it against them.
        /// </summary>
        public decimal ValorBacenCusteioTotal { get; set; }
        public decimal ValorDesconsiderarDoExcetoCusteio { get; set; }
    }
}
