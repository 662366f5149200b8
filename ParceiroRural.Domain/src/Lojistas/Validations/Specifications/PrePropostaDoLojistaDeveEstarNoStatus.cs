/*
 * A specification that passes when the pre-proposal's Status is one of the given statuses, and
 * otherwise reports the proposal's Id with the expected status.
 */
using IronBug.DomainValidation;
using IronBug.Helpers;
using ParceiroRural.Domain.Lojistas.Enums;
using System.Linq;

namespace ParceiroRural.Domain.Lojistas.Validations.Specifications
{
    public sealed class PrePropostaDoLojistaDeveEstarNoStatus : ISpecification
    {
        private readonly PrePropostaDoLojista _prePropostaDoLojista;
        private readonly StatusDaPrePropostaDoLojista[] _statuses;
        private readonly object _descricaoDoStatus;

        public PrePropostaDoLojistaDeveEstarNoStatus(PrePropostaDoLojista prePropostaDoLojista,
            string descricaoDoStatus = null, params StatusDaPrePropostaDoLojista[] statuses)
        {
            _prePropostaDoLojista = prePropostaDoLojista;
            _statuses = statuses;
            // Without a description, the message uses the display name of the first status, so at
            // least one status must be given or First throws. For example, Filial plus
            // FilialDevolvidoPelaMatriz yields a message naming only Filial.
            _descricaoDoStatus = descricaoDoStatus ?? statuses.First().DisplayName();
        }

        public bool IsSatisfiedBy()
        {
            return _statuses.Contains(_prePropostaDoLojista.Status);
        }

        public string ErrorMessage()
        {
            return $"A proposta {_prePropostaDoLojista.Id} não está em {_descricaoDoStatus}";
        }
    }
}
