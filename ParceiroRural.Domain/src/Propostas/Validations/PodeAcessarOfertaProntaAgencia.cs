/*
 * Collects the rules for opening a ready offer at the branch: the proposal must exist and be in
 * OfertaProntaComAnexoPendenteNaAgencia, and the user must pass the collaborator-access
 * specification.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarOfertaProntaAgencia : Validator
    {
        public PodeAcessarOfertaProntaAgencia(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarNoStatus(proposta,null,StatusDaProposta.OfertaProntaComAnexoPendenteNaAgencia));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));


        }
    }
}
