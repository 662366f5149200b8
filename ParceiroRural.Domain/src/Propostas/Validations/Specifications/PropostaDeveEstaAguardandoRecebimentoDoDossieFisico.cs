/*
 * Satisfied only when the proposal status is DossieFisicoEnviado, which the message treats as
 * awaiting receipt of the physical dossier. The message is fixed and does not name the proposal,
 * unlike PropostaDeveEstarAguardandoRecebimentoDoDossieFisico.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstaAguardandoRecebimentoDoDossieFisico : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveEstaAguardandoRecebimentoDoDossieFisico(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.Status == StatusDaProposta.DossieFisicoEnviado;
        }

        public string ErrorMessage()
        {
            return "A proposta não está aguardando o recebimento do dossiê físico.";
        }
    }
}
