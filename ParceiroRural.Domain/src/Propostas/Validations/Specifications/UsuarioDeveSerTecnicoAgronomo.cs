/*
 * Validation specification that passes only when UsuarioHelper.EhTecnico accepts the given user,
 * and otherwise reports a fixed message saying the user must be a technician or agronomist.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
namespace ParceiroRural.Domain.Propostas.Validations.Specifications {
    internal sealed class UsuarioDeveSerTecnicoAgronomo : ISpecification {
        private readonly Usuario _usuario;
        public UsuarioDeveSerTecnicoAgronomo(Usuario usuario) {
            _usuario = usuario;
        }
        public bool IsSatisfiedBy() {
            return UsuarioHelper.EhTecnico(_usuario);
        }
        public string ErrorMessage() {
            return "O usuário deve ser técnico/agrônomo";
        }
    }
}
