/*
 * Sealed data record with settable properties and no behavior; as a record, two instances are
 * equal when every property matches.
 */
namespace ParceiroRural.Domain.Integracoes {
    public sealed record AssociadoDoGrupoEconomicoResponse {
        public string NumeroUnidadeAtendimento { get; set; }
        public string Documento { get; set; }
        public string ContaCorrente { get; set; }
        public string Nome { get; set; }
        public int CodigoGrupoEconomico { get; set; }
        public string NomeGrupoEconomico { get; set; }
        /// <summary>
        /// Nullable, so an absent birth date stays null rather than defaulting to
        /// DateTime.MinValue.
        /// </summary>
        public System.DateTime? DataDeNascimento { get; set; }
        public string Cidade { get; set; }
        public string Telefone { get; set; }
        public string Celular { get; set; }
    }
}
