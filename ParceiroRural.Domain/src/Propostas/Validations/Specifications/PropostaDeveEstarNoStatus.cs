/*
 * Passes when the proposal's current status is one of the allowed statuses given at construction.
 * The error message names the proposal Id and a status description.
 */
using System.Linq;
using IronBug.DomainValidation;
using IronBug.Helpers;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveEstarNoStatus : ISpecification
    {
        private readonly Proposta _proposta;
        private readonly StatusDaProposta[] _statuses;
        private readonly string _descricaoDoStatus;

        public PropostaDeveEstarNoStatus(Proposta proposta, string descricaoDoStatus = null, params StatusDaProposta[] statuses)
        {
            _proposta = proposta;
            _statuses = statuses;
            // With no description given, the display name of the first status is used, so at least
            // one status must then be passed or First throws.
            _descricaoDoStatus = descricaoDoStatus ?? EnumHelper.DisplayName(statuses.First());
        }

        public bool IsSatisfiedBy()
        {
            return _statuses.Contains(_proposta.Status);
        }

        public string ErrorMessage()
        {
            return $"A proposta {_proposta.Id} não está em {_descricaoDoStatus}";
        }
    }
}
