/*
 * Requires that a manager or creator user belongs to the service unit of the proposal.
 */
using System.Linq;
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class UsuarioDeveSerDaMesmaUnidadeDaProposta : ISpecification
    {
        private readonly Proposta _proposta;
        private readonly Usuario _usuario;

        public UsuarioDeveSerDaMesmaUnidadeDaProposta(Proposta proposta, Usuario usuario)
        {
            _proposta = proposta;
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // Both parts must hold: a user of another role fails even in the right unit, and a
            // manager fails when none of their unit ids matches the proposal's
            // IdUnidadeAtendimento.
            return (_usuario.EhGerente() || _usuario.EhCriador())
                   && _usuario.IdsDasUnidades().Contains(_proposta.IdUnidadeAtendimento) ;
        }

        public string ErrorMessage()
        {
            return "O usuário deve ser da mesma agência da proposta";
        }
    }
}
