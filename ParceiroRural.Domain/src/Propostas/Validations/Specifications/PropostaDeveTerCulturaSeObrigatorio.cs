/*
 * Requires a crop on the proposal only when its loan type asks for one.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerCulturaSeObrigatorio : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveTerCulturaSeObrigatorio(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // Passes when the loan type does not ask for a crop, or when either a crop or a
            // subcrop is set; a subcrop alone is enough.
            return !_proposta.TipoDeEmprestimo.SolicitarCultura || _proposta.TipoDeCultura != null ||
                   _proposta.TipoDeSubcultura != null;
        }

        public string ErrorMessage()
        {
            return "É necessário selecionar uma cultura para a proposta";
        }
    }
}
