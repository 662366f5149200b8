/*
 * Gates sending the checklist pós. The proposal must exist, have its resource released and be
 * awaiting the checklist, and the user must be a collaborator from the proposal's unit.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarEnvioDoChecklistPost : Validator
    {
        public PodeAcessarEnvioDoChecklistPost(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveTerRecursoLiberado(proposta));
            Add(new PropostaDeveEstarAguardandoEnvioDoChecklist(proposta));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario), "Você deve ser um colaborador do Belterel para acessar o envio do checklist");
            // The message is interpolated when the validator is built. The null-conditional keeps
            // a null proposta from throwing at this point and leaves the agency name blank.
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(proposta, usuario), $"Você deve ser da agência de {proposta?.UnidadeDeAtendimento.Nome} para poder acessar esse checklist");
        }
    }
}
