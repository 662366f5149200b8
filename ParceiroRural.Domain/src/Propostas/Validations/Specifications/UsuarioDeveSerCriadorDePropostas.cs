/*
 * Allows creating or editing proposals only for users whose helper EhCriador check returns true.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class UsuarioDeveSerCriadorDePropostas : ISpecification
    {
        private readonly Usuario _usuario;

        public UsuarioDeveSerCriadorDePropostas(Usuario usuario)
        {
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // Only the proposal-creator role is checked; administrators are not added as an
            // alternative here, unlike the cell checks.
            return _usuario.EhCriador();
        }

        public string ErrorMessage()
        {
            return "Você não pode criar ou editar propostas";
        }
    }
}
