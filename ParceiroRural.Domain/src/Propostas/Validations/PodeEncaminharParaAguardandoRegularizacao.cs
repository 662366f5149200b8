/*
 * Collects the rules for moving a proposal to awaiting regularization. The user must be in charge
 * of the analysis cell and hold the checkout of a proposal that is in regional analysis. The
 * proposal must also have its regional analysis, no pending item without a reason, and complete
 * attachment due dates and reasons.
 */
using IronBug.DomainValidation;
using IronBug.DomainValidation.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public class PodeEncaminharParaAguardandoRegularizacao : Validator
    {
        public PodeEncaminharParaAguardandoRegularizacao(Proposta proposta, Usuario usuario, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios, IListadorDeAnexos listadorDeAnexos)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new PropostaDeveEstarEmAnaliseSureg(proposta));

            // The checkout rule receives the user as well as the proposal.
            Add(new PropostaDeveTerCheckout(proposta, usuario));

            Add(new PropostaDeveTerAnaliseSureg(proposta));

            Add(new PropostaNaoDeveTerPendenciasSemMotivos(proposta));

            // Both attachment rules get the same two listers: one supplies the required
            // attachments and the other the attached files.
            Add(new PropostaAnexosDevemTerVencimentoPreenchido(proposta, listadorDeAnexosNecessarios, listadorDeAnexos));
            Add(new AnaliseSuregAnexosDevemTerMotivoPreenchido(proposta, listadorDeAnexosNecessarios, listadorDeAnexos));
        }
    }
}
