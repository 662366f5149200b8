/*
 * Allows the second GOP analysis for an existing proposal, but only to a user responsible for
 * contracting.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarSegundaAnaliseNaGopBndes : Validator
    {
        public PodeAcessarSegundaAnaliseNaGopBndes(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            // The status check is given two statuses, BndesSegundaAnaliseNaGop and
            // AnaliseDeDocumentosDaFormalizacao, while the first-analysis validator names only
            // one.
            Add(new PropostaDeveEstarNoStatus(proposta, null, StatusDaProposta.BndesSegundaAnaliseNaGop, StatusDaProposta.AnaliseDeDocumentosDaFormalizacao));
            Add(new UsuarioDeveSerResponsavelPelaContratacao(usuario), "Você não tem acesso para analisar os anexos da pré formalística");
        }
    }
}
