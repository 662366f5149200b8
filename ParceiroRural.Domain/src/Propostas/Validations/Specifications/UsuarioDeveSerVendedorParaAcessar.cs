/*
 * Passes only when the user is a seller, according to EhVendedor.
 */
using ParceiroRural.Domain.Contas;
using IronBug.DomainValidation;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    public sealed class UsuarioDeveSerVendedorParaAcessar : ISpecification
    {
        private readonly Usuario _usuario;

        public UsuarioDeveSerVendedorParaAcessar(Usuario usuario)
        {
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // The check is based on role only; no unit or proposal is involved.
            return _usuario.EhVendedor();
        }

        public string ErrorMessage()
        {
            return "O usuário deve ser um vendedor";
        }
    }
}
