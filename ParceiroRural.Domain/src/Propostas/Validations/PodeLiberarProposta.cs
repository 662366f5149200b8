/*
 * Checks whether a proposal can be released. It must exist, and the checkout rule depends on
 * whether the user is an administrator.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    internal class PodeLiberarProposta : Validator
    {
        public PodeLiberarProposta(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));

            // Administrators only need the proposal to have some checkout. The early return skips
            // the cell-responsibility checks.
            if (usuario.Colaborador.Administrador)
            {
                Add(new PropostaDeveTerCheckout(proposta));
                return;
            }

            // Other users need a checkout held by themselves, plus the three cell checks grouped
            // in QualquerEspecificacao.
            Add(new PropostaDeveTerCheckout(proposta, usuario));
            Add(new QualquerEspecificacao(
                new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario),
                new UsuarioDeveSerResponsavelPelaCelulaDeDigitacao(usuario),
                new UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao(usuario)
            ));
        }
    }
}
