/*
 * Passes when the proposal's status belongs to the
 * StatusDaPropostaAgrupado.AguardandoLiberacaoDoKit group, a set of statuses tested with Contains
 * rather than one value; the failure message names the proposal by Id.
 */
using System.Linq;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarAguardandoLiberacaoDoKit : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveEstarAguardandoLiberacaoDoKit(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return Enums.StatusDaPropostaAgrupado.AguardandoLiberacaoDoKit.Contains(_proposta.Status);
        }

        public string ErrorMessage()
        {
            return $"A proposta { _proposta.Id } não está aguardando liberação do kit";
        }
    }
}
