/*
 * Groups the checks run before a technical analysis goes back to its creator. These are
 * DeveTerMatriculas, AnexosDaAnaliseTecnicaDevemSerValidos and
 * AnexosDevolvidosDevemSerJustificados. The constructor reads proposta.AnaliseTecnica and calls
 * ParaAnaliseTecnica right away, so a null proposal or a null analysis throws here rather than
 * failing a rule.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesTecnica.Validations.Specifications;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.AnalisesTecnica.Validations
{
    public sealed class PodeDevolverParaCriador : Validator
    {
        public PodeDevolverParaCriador( Proposta proposta, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios )
        {
            Add( new DeveTerMatriculas( proposta ) );
            Add( new AnexosDaAnaliseTecnicaDevemSerValidos( proposta, listadorDeAnexos, listadorDeAnexosNecessarios ) );
            Add( new AnexosDevolvidosDevemSerJustificados( proposta.AnaliseTecnica.AnalisesTecnicaAnexo, proposta, listadorDeAnexosNecessarios.ParaAnaliseTecnica( proposta ) ) );
        }
    }
}
