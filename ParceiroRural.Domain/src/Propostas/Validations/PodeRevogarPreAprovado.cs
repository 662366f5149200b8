/*
 * Collects the rules for revoking a pre-approval: a proposal in regional analysis that is
 * pre-approved and checked out by this user, who must be a collaborator in charge of the analysis
 * cell.
 */
using IronBug.DomainValidation;
using IronBug.DomainValidation.Enums;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    internal sealed class PodeRevogarPreAprovado : Validator
    {
        public PodeRevogarPreAprovado(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarEmAnaliseSureg(proposta));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new PropostaDeveTerCheckout(proposta, usuario));
            Add(new PropostaDeveSerPreAprovado(proposta));
        }
    }
}
