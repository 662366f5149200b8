/*
 * Blocking needs an existing proposal that is not checked out, and the user is checked against one
 * combined rule built from the analysis, typing and formalization cell specifications.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    class PodeBloquearProposta : Validator
    {
        public PodeBloquearProposta(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaNaoDeveTerCheckout(proposta));

            // Wrapped in a single QualquerEspecificacao entry instead of three Add calls, which
            // would make each cell check a separate rule.
            Add(new QualquerEspecificacao(
                new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario),
                new UsuarioDeveSerResponsavelPelaCelulaDeDigitacao(usuario),
                new UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao(usuario))
            );
        }
    }
}
