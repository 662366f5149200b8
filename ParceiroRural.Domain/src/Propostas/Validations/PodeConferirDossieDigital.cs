/*
 * Allows checking the digital dossier when the proposal exists and is in dossier conference, and
 * the user is responsible for the CelulaDeFormalizacao. The same status and cell checks also gate
 * returning the dossier and finalizing the proposal.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dossies.Validations.Specifications;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeConferirDossieDigital : Validator
    {
        public PodeConferirDossieDigital(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarEmConferenciaDoDossieDigital(proposta));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao(usuario), "Você não tem acesso para analisar os anexos do dossiê digital");
        }
    }
}
