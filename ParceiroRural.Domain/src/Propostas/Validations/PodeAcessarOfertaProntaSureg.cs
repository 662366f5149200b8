/*
 * Follows the same shape as the branch-side offer rules, but requires
 * OfertaProntaComAnexosPendentesNaSureg and checks the user against analysis-cell responsibility
 * instead of collaborator access.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarOfertaProntaSureg : Validator
    {
        public PodeAcessarOfertaProntaSureg(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new PropostaDeveEstarNoStatus(proposta, null, StatusDaProposta.OfertaProntaComAnexosPendentesNaSureg));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
        }
    }
}
