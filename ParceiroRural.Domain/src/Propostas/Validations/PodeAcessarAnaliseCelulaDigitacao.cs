/*
 * Registers three specifications for opening the CelulaDeDigitacao analysis: the proposal exists,
 * the user is responsible for that cell, and the proposal either has no checkout or has one held
 * by this same user.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeAcessarAnaliseCelulaDigitacao : Validator
    {
        public PodeAcessarAnaliseCelulaDigitacao(Proposta proposta, Usuario usuario)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeDigitacao(usuario));
            Add(new PropostaDeveEstarSemCheckoutOuComCheckoutDoUsuario(proposta, usuario));
        }
    }
}
