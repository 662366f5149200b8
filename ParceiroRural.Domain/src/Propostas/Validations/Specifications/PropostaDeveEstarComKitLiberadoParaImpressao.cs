/*
 * Passes when the proposal's status is one of three values: KitLiberado, KitAdicionalLiberado or
 * AguardandoAjusteDoDossieDigital. A proposal awaiting dossier adjustment therefore also passes.
 */
using IronBug.DomainValidation;
using System.Linq;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarComKitLiberadoParaImpressao : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveEstarComKitLiberadoParaImpressao(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // The array is rebuilt on every call; adding a status to it widens the check.
            return new[]
            {
                Enums.StatusDaProposta.KitLiberado, 
                Enums.StatusDaProposta.KitAdicionalLiberado, 
                Enums.StatusDaProposta.AguardandoAjusteDoDossieDigital, 
            }.Contains(_proposta.Status);
        }

        public string ErrorMessage()
        {
            return $"A proposta { _proposta.Id } não está com kit liberado para impressão";
        }
    }
}
