/*
 * Fails when the proposal is flagged to skip the technician phase, so the rule holds only for
 * proposals that go through that phase.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaNaoDevePularFaseDoTecnico : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaNaoDevePularFaseDoTecnico(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // Returns the negation of the stored flag and does no other check.
            return !_proposta.PularFaseDoTecnico;
        }

        public string ErrorMessage()
        {
            return "Você ainda não imprimiu a solicitação de financiamento de crédito rural / autorização dessa proposta";
        }
    }
}
