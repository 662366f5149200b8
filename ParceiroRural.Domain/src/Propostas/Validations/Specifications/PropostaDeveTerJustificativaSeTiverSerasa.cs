/*
 * Requires a justification only when the associate has Serasa occurrences. Null, empty or
 * whitespace-only text counts as missing.
 */
using IronBug.DomainValidation;


namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerJustificativaSeTiverSerasa : ISpecification
    {
        private Proposta _proposta;

        public PropostaDeveTerJustificativaSeTiverSerasa(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // With no occurrences the first operand is true and the justification is never looked
            // at.
            return !_proposta.TemOcorrenciaSerasa || !string.IsNullOrWhiteSpace(_proposta.JustificativaSerasa);
        }

        public string ErrorMessage()
        {
            return "É obrigatório a justificativa se o associado possuir ocorrências no Serasa";
        }
    }
}
