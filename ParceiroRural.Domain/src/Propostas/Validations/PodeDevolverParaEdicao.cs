/*
 * Builds the rules for sending a proposal back for editing from either the technical stage or the
 * Sureg analysis stage. After the existence check, one combined entry covers both stages. Each
 * stage's own user, checkout and attachment rules are then added only if PropostaHelper reports
 * the proposal in that stage when the validator is constructed.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesTecnica.Validations.Specifications;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public class PodeDevolverParaEdicao : Validator
    {
        public PodeDevolverParaEdicao(Proposta proposta, Usuario usuario, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
        {
            Add(new PropostaDeveExistir(proposta));

            Add(
                new QualquerEspecificacao(new PropostaDeveEstarEmAnaliseTecnica(proposta),
                                          new PropostaDeveEstarEmAnaliseSureg(proposta))
               );

            // proposta.AnaliseTecnica is read here at construction, so the observation
            // specification receives whatever that property holds at that moment.
            // AnexosDaAnaliseTecnicaDevemSerValidos takes the anexos lister first.
            if (PropostaHelper.EstaEmAnaliseTecnica(proposta))
            {
                Add(new UsuarioDeveSerTecnicoAgronomo(usuario));
                Add(new PropostaUsuarioDeveSerTecnicoAgronomo(proposta, usuario));
                Add(new DeveTerMatriculas(proposta));
                Add(new AnexosDaAnaliseTecnicaDevemSerValidos(proposta, listadorDeAnexos, listadorDeAnexosNecessarios));
                Add(new AnaliseTecnicaDeveTerObservacao(proposta.AnaliseTecnica));
            }

            // This is a separate if rather than an else: if both helpers reported true, both
            // blocks' rules would be added. The Sureg specifications take the necessarios lister
            // first, the opposite of the technical branch, except
            // AnaliseSuregDeveTerPreenchimentoValidoParaDevolucao, which receives
            // proposta.AnaliseSureg as read now.
            if (PropostaHelper.EstaEmAnaliseSureg(proposta))
            {
                Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
                Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
                Add(new PropostaDeveTerCheckout(proposta, usuario));
                Add(new AnaliseSuregNaoDeveTerPendencias(proposta));
                Add(new AnaliseSuregDeveTerPreenchimentoValidoParaDevolucao(proposta.AnaliseSureg, listadorDeAnexosNecessarios, listadorDeAnexos));
                Add(new PropostaAnexosDevemTerVencimentoPreenchido(proposta, listadorDeAnexosNecessarios, listadorDeAnexos));
                Add(new AnaliseSuregAnexosDevemTerMotivoPreenchido(proposta, listadorDeAnexosNecessarios, listadorDeAnexos));
            }
        }
    }
}
