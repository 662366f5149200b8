/*
 * Validates a proposal's attachments through the shared AnexosDevemSerValidos rules, using the
 * needed attachments for the technical analysis, fetched once when the specification is built.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Anexos.Validations.Specifications;
using ParceiroRural.Domain.AnexosNecessarios;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AnexosDaAnaliseTecnicaDevemSerValidos : AnexosDevemSerValidos
    {
        public AnexosDaAnaliseTecnicaDevemSerValidos(Proposta proposta, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
            : base(proposta, listadorDeAnexosNecessarios.ParaAnaliseTecnica(proposta), listadorDeAnexos)
        {
        }
    }
}
