/*
 * Registers checks for returning a proposal to the agency, but only while the proposal is in
 * technical analysis. Otherwise the validator holds no specifications at all.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnalisesTecnica.Validations.Specifications;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeDevolverParaAgencia : Validator
    {
        public PodeDevolverParaAgencia(Proposta proposta, Usuario usuario, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
        {
            if (PropostaHelper.EstaEmAnaliseTecnica(proposta))
            {
                // In technical analysis, the user must be a technician responsible for this
                // proposal, and the proposal must have matriculas.
                Add(new UsuarioDeveSerTecnicoParaAcessar(usuario));
                Add(new TecnicoDeveSerResponsavelPelaProposta(usuario, proposta));
                Add(new DeveTerMatriculas(proposta));

                // The attachment check needs the AnaliseTecnica record, so it is added only when
                // that record exists. The null-conditional also covers a null proposta.
                if (proposta?.AnaliseTecnica != null)
                {
                    Add(new AnexosDaAnaliseTecnicaDevemSerValidos(proposta, listadorDeAnexos, listadorDeAnexosNecessarios));
                }
            }
        }
    }
}
