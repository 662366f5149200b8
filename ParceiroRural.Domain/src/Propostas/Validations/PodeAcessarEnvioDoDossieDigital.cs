/*
 * Gates sending the digital dossier. The proposal must exist, have its kit released for printing
 * and carry no pending attachments, and the user must be a collaborator from the proposal's unit.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarEnvioDoDossieDigital : Validator
    {
        public PodeAcessarEnvioDoDossieDigital(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarComKitLiberadoParaImpressao(proposta));
            Add(new PropostaNaoDeveTerAnexosPendentes(proposta), "Essa proposta tem anexos pendentes, regularize antes de enviar o dossiê digital");
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario), "Você deve ser um colaborador do Belterel para acessar enviar o dossiê digital");
            // As with the checklist message, this text is built at construction, and a null
            // proposta yields an empty agency name rather than an exception here.
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(proposta, usuario), $"Você deve ser da agência de {proposta?.UnidadeDeAtendimento.Nome} para enviar o dossiê digital");
        }
    }
}
