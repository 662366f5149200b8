/*
 * Passes when the associate's service unit id is among the unit ids linked to the user. The fixed
 * message says that the associate does not belong to the user's agency.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaUsuarioDeveSerDaMesmaUnidadeDoAssociado : ISpecification
    {
        private readonly Proposta _proposta;
        private readonly Usuario _usuario;

        public PropostaUsuarioDeveSerDaMesmaUnidadeDoAssociado(Proposta proposta, Usuario usuario)
        {
            _proposta = proposta;
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // This reads the proposal's associate and the user's unit ids each time it is
            // evaluated.
            return _usuario.IdsDasUnidades().Contains(_proposta.Associado.IdUnidadeAtendimento);
        }

        public string ErrorMessage()
        {
            return "Esse associado não pertence a sua agência.";
        }
    }
}
