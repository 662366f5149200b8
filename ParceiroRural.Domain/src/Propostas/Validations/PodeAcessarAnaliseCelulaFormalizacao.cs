/*
 * Uses the same three-part check as the CelulaDeDigitacao access, but the user must be responsible
 * for the CelulaDeFormalizacao. The checkout rule admits a proposal held by nobody or by the
 * current user.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarAnaliseCelulaFormalizacao : Validator
    {
        public PodeAcessarAnaliseCelulaFormalizacao(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeFormalizacao(usuario));
            Add(new PropostaDeveEstarSemCheckoutOuComCheckoutDoUsuario(proposta, usuario));
        }
    }
}
