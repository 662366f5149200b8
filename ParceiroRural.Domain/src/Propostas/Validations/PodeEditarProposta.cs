/*
 * Collects the rules a user must pass to edit a proposal. The two user rules are added in every
 * case, and the other rules depend on whether a proposal is given.
 */
using IronBug.Context;
using IronBug.DomainValidation;
using IronBug.DomainValidation.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeEditarProposta : Validator
    {
        public PodeEditarProposta(Usuario usuario, Proposta proposta, IParceiroRuralContext context)
        {
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerCriadorDePropostas(usuario));

            // With a proposal, it must be in editing and the user must be its creator. With null,
            // only the same-service-unit technician rule is added, and it is the only rule here
            // that reads the context.
            if (proposta != null)
            {
                Add(new PropostaDeveEstarEmEdicao(proposta));
                Add(new PropostaUsuarioDeveSerCriador(proposta, usuario));
            }
            else
            {
                Add(new UsuarioDevemExistirTecnicosNaMesmaUnidadeDeAtendimento(usuario, context));
            }
        }
    }
}
