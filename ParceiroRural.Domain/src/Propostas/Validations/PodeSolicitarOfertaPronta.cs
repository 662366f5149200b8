/*
 * Allows requesting a ready offer for an existing proposal where OfertaProntaDeveEstarDisponivel
 * holds, to any collaborator. No unit or status rule is registered.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeSolicitarOfertaPronta : Validator
    {
        public PodeSolicitarOfertaPronta(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new OfertaProntaDeveEstarDisponivel(proposta));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
        }
    }
}
