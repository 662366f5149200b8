/*
 * Requires that the proposal has a released resource attached. Its message tells the user to move
 * the proposal back to a headquarters status where that resource can be added.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerRecursoLiberado : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveTerRecursoLiberado(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // Only checks for a non-null value; the contents of the released resource are not
            // inspected.
            return _proposta.RecursoLiberado != null;
        }

        public string ErrorMessage()
        {
            return "Essa proposta não tem recurso liberado (Essa proposta foi passada para esse status de forma artificial, volte essa proposta para algum status da sede que permita adicionar recurso liberado)";
        }
    }
}
