/*
 * Gathers the checks before saving a Sureg analysis: the proposal must exist, be in Sureg
 * analysis, be checked out by this user and have a value above zero; the user must be a
 * collaborator responsible for the analysis cell.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.AnalisesSureg.Validations
{
    internal sealed class PodeSalvarAnaliseSureg : Validator
    {
        public PodeSalvarAnaliseSureg(Usuario usuario, Proposta proposta)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarEmAnaliseSureg(proposta));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new PropostaDeveTerCheckout(proposta, usuario));
            Add(new PropostaDeveTerValorMaiorQueZero(proposta));
        }
    }
}
