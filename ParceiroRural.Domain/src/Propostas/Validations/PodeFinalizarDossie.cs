/*
 * Allows finalizing the dossier for an existing proposal whose kit is released for printing. Its
 * attachments must also pass validation against the list required for dossier conference.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Anexos.Validations.Specifications;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeFinalizarDossie : Validator
    {
        public PodeFinalizarDossie(Proposta proposta, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarComKitLiberadoParaImpressao(proposta));
            // The required-attachment list is fetched here, in the constructor, before any
            // specification is evaluated.
            Add(new AnexosDevemSerValidos(proposta, listadorDeAnexosNecessarios.ParaConferenciaDoDossie(proposta), listadorDeAnexos));
        }
    }
}
