/*
 * Builds the rule set for analysing a proposal in Sureg: existence, Sureg-analysis status and two
 * user checks, plus a checkout rule that is added in only one case.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAnalisarPropostaNaSureg : Validator
    {
        public PodeAnalisarPropostaNaSureg(Usuario usuario, Proposta proposta)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarEmAnaliseSureg(proposta));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));

            // This is decided once, when the validator is built. If the proposal is in checkout at
            // that moment, the checkout rule is added; otherwise no checkout rule applies at all.
            if (PropostaHelper.EstaEmCheckout(proposta))
            {
                Add(new PropostaDeveTerCheckout(proposta, usuario));
            }
        }
    }
}
