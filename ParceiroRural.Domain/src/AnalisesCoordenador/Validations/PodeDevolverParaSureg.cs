/*
 * Gathers the checks required before a coordinator returns a proposal: the user must be a
 * collaborator responsible for coordinator analysis, the proposal must be in AlcadaCoordenador
 * status and the coordinator analysis must carry an observation.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesCoordenador.Validations.Specifications;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.AnalisesCoordenador.Validations
{
    public sealed class PodeDevolverParaSureg : Validator
    {
        public PodeDevolverParaSureg(AnaliseCoordenador analiseCoordenador, Usuario usuario)
        {
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerResponsavelPelaAnaliseCoordenador(usuario));
            // Reaches the proposal through AnaliseSureg, so both navigations must be non-null when
            // the validator is built.
            Add(new PropostaDeveEstarNoStatus(analiseCoordenador.AnaliseSureg.Proposta, null, StatusDaProposta.AlcadaCoordenador));
            Add(new ObservacaoDaAnaliseCoordenadorEhObrigatoria(analiseCoordenador));
        }
    }
}
