/*
 * Holds the rules for updating the registration while the typing cell is analysing the proposal.
 * Unlike PodeAnalisarPropostaNaSureg, it adds the checkout rule unconditionally, and it also
 * checks attachments through the two listers it receives.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Propostas.Validations
{
    /// <summary>
    /// Has no access modifier, so the class is internal and can be constructed only inside its own
    /// assembly.
    /// </summary>
    class PodeAtualizarCadastro : Validator
    {
        public PodeAtualizarCadastro(Proposta proposta, Usuario usuario, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios, IListadorDeAnexos listadorDeAnexos)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeDigitacao(usuario));
            Add(new PropostaDeveEstarEmAnaliseDaCelulaDigitacao(proposta));
            Add(new PropostaDeveTerCheckout(proposta, usuario));
            // The listers are passed on in the order necessarios, then anexos, which is the
            // reverse of the constructor's parameter order.
            Add(new AnaliseCelulaDigitacaoAnexosDevemSerValidos(proposta, listadorDeAnexosNecessarios, listadorDeAnexos));
        }
    }
}
