/*
 * Collects the rules for forwarding a proposal to the coordinator's approval level. The user,
 * status and checkout rules are the same as for awaiting regularization. Here, though, the
 * regional analysis must be filled in validly for this forwarding rather than just exist.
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
    public class PodeEncaminharParaAlcadaCoordenador : Validator
    {
        public PodeEncaminharParaAlcadaCoordenador(Proposta proposta, Usuario usuario, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios, IListadorDeAnexos listadorDeAnexos)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new PropostaDeveEstarEmAnaliseSureg(proposta));

            Add(new PropostaDeveTerCheckout(proposta, usuario));

            // This rule receives the AnaliseSureg object itself, read from proposta while the
            // validator is being built, so proposta must be non-null at construction.
            Add(new AnaliseSuregDeveTerPreenchimentoValidoParaEncaminhamentoParaCoordenador(proposta.AnaliseSureg));

            Add(new PropostaNaoDeveTerPendenciasSemMotivos(proposta));

            Add(new PropostaAnexosDevemTerVencimentoPreenchido(proposta, listadorDeAnexosNecessarios, listadorDeAnexos));
            Add(new AnaliseSuregAnexosDevemTerMotivoPreenchido(proposta, listadorDeAnexosNecessarios, listadorDeAnexos));
        }
    }
}
