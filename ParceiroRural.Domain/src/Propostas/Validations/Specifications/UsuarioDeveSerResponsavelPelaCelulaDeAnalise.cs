/*
 * Grants access to the analysis cell to SUREG analysts and to administrators.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    public sealed class UsuarioDeveSerResponsavelPelaCelulaDeAnalise : ISpecification
    {
        private readonly Usuario _usuario;

        public UsuarioDeveSerResponsavelPelaCelulaDeAnalise(Usuario usuario)
        {
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // Either role alone is enough; EhAnalistaSureg is checked first.
            return _usuario.EhAnalistaSureg() || _usuario.EhAdministrador();
        }

        public string ErrorMessage()
        {
            return "Você não é responsável pela célula de análise";
        }
    }
}
