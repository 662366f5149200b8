/*
 * Passes only for users whose EhResponsavelAlcadaCoordenador check is true.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class UsuarioDeveSerResponsavelPelaAnaliseCoordenador : ISpecification
    {
        private readonly Usuario _usuario;

        public UsuarioDeveSerResponsavelPelaAnaliseCoordenador(Usuario usuario)
        {
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // Administrators get no bypass here, unlike the analysis, typing and contracting
            // checks.
            return _usuario.EhResponsavelAlcadaCoordenador();
        }

        public string ErrorMessage()
        {
            return "Você não é um coordenador";
        }
    }
}
