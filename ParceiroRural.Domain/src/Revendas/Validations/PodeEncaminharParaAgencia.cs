/*
 * Groups three specifications for sending a revenda to the agency: the revenda exists, the user is
 * a vendor, and every required attachment is present.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.Revendas.Validations.Specifications;

namespace ParceiroRural.Domain.Revendas.Validations
{
    public sealed class PodeEncaminharParaAgencia : Validator
    {
        public PodeEncaminharParaAgencia(Revenda revenda, Usuario usuario, IParceiroRuralContext context)
        {
            Add(new RevendaDeveExistir(revenda));

            Add(new UsuarioDeveSerVendedorParaAcessar(usuario));

            Add(new AnexosDevemSerValidos(context, revenda));
        }
    }
}
