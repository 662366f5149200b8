/*
 * Mirrors the first-analysis adjustment check for the second analysis. The proposal must exist and
 * be in BndesSegundaAnaliseNaGopSolicitacaoDeAjuste, and the user must be a collaborator from the
 * same unit as the proposal.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarSegundaAnaliseNaGopBndesAjuste : Validator
    {
        public PodeAcessarSegundaAnaliseNaGopBndesAjuste(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarNoStatus(proposta, null, StatusDaProposta.BndesSegundaAnaliseNaGopSolicitacaoDeAjuste));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(proposta, usuario));
        }
    }
}
