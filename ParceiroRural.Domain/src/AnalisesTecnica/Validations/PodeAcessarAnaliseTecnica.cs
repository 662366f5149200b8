using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesTecnica.Validations.Specifications;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.AnalisesTecnica.Validations
{
    public sealed class PodeAcessarAnaliseTecnica : Validator
    {
        /// <summary>
        /// All four checks are always added, so every failing rule is reported, not just the first.
        /// </summary>
        public PodeAcessarAnaliseTecnica(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new UsuarioDeveSerTecnicoParaAcessar(usuario));
            // Compares user Id to the proposal's technician, so the user may not be null when
            // checked.
            Add(new UsuarioDeveSerResponsavelPelaAnaliseTecnica(proposta, usuario));
            Add(new PropostaDeveEstarEmAnaliseTecnica(proposta));
        }
    }
}
