/*
 * Passes only when the user is a technician/agronomist, according to EhTecnico.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class UsuarioDeveSerTecnicoParaAcessar : ISpecification
    {
        private readonly Usuario _usuario;

        public UsuarioDeveSerTecnicoParaAcessar(Usuario usuario)
        {
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // The check is based on role only; it is not tied to any particular proposal.
            return _usuario.EhTecnico();
        }

        public string ErrorMessage()
        {
            return "O usuário deve ser um técnico/agrônomo";
        }
    }
}
