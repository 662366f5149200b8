/*
 * Applies the same status test as PropostaDeveEstaAguardandoRecebimentoDoDossieFisico and is
 * satisfied only for DossieFisicoEnviado. Its message, however, includes the proposal Id.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarAguardandoRecebimentoDoDossieFisico : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveEstarAguardandoRecebimentoDoDossieFisico(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.Status == StatusDaProposta.DossieFisicoEnviado;
        }

        public string ErrorMessage()
        {
            // The Id is read when ErrorMessage runs; for example, Id 42 yields "A proposta 42 não
            // está aguardando recebimento do dossiê físico".
            return $"A proposta {_proposta.Id} não está aguardando recebimento do dossiê físico";
        }
    }
}
