/*
 * Allows the first GOP analysis only for an existing proposal in BndesPrimeiraAnaliseNaGop and
 * only for a user responsible for contracting. The access message refers to the pré formalística
 * attachments.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarPrimeiraAnaliseNaGopBndes : Validator
    {
        public PodeAcessarPrimeiraAnaliseNaGopBndes(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarNoStatus(proposta, null, StatusDaProposta.BndesPrimeiraAnaliseNaGop));
            Add(new UsuarioDeveSerResponsavelPelaContratacao(usuario), "Você não tem acesso para analisar os anexos da pré formalística");
        }
    }
}
