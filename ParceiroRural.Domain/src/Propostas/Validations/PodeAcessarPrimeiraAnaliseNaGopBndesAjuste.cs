/*
 * Covers the adjustment request after the first GOP analysis. The proposal must exist and be in
 * BndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste, and the user must be a collaborator from the
 * proposal's own unit rather than a contracting user.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarPrimeiraAnaliseNaGopBndesAjuste : Validator
    {
        public PodeAcessarPrimeiraAnaliseNaGopBndesAjuste(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarNoStatus(proposta, null, StatusDaProposta.BndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(proposta, usuario));
        }
    }
}
