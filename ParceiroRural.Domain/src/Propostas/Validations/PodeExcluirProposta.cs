using IronBug.DomainValidation;
using IronBug.DomainValidation.Enums;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    /// <summary>
    /// A proposal can be deleted only by its creator, while it is in editing, and only if it never
    /// passed through analysis.
    /// </summary>
    internal sealed class PodeExcluirProposta : Validator
    {
        public PodeExcluirProposta(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveEstarEmEdicao(proposta));
            Add(new PropostaUsuarioDeveSerCriador(proposta, usuario));
            // Passing deve false inverts the rule, so the proposal must not have been analysed.
            Add(new PropostaDeveTerPassadoPorAnalise(proposta, deve: false));
        }
    }
}
