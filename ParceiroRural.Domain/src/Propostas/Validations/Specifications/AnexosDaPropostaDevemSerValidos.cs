/*
 * Validates a proposal's attachments through the shared AnexosDevemSerValidos rules, using the
 * needed attachments for the proposal itself, fetched once when the specification is built.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Anexos.Validations.Specifications;
using ParceiroRural.Domain.AnexosNecessarios;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AnexosDaPropostaDevemSerValidos : AnexosDevemSerValidos
    {
        public AnexosDaPropostaDevemSerValidos(Proposta proposta, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
            : base(proposta, listadorDeAnexosNecessarios.ParaProposta(proposta), listadorDeAnexos)
        {
        }
    }
}
