/*
 * Collects the rules for forwarding a proposal to regional analysis from one of two states:
 * editing or technical analysis. The payment capacity rule is added for both states. Which further
 * rules apply depends on the state the helper reports. In editing, they also depend on whether the
 * proposal follows the new flow and on whether it has a technical analysis.
 */
using IronBug.DomainValidation;
using IronBug.DomainValidation.Enums;
using ParceiroRural.Domain.AnalisesTecnica.Validations.Specifications;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeEncaminharParaSureg : Validator
    {
        public PodeEncaminharParaSureg(Proposta proposta, Usuario usuario, IFabricaDeVerificadorDeCapacidadeDePagamento fabricaDeVerificadorDeCapacidadeDePagamento, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
        {
            Add(new PropostaDeveExistir(proposta));

            // Both status rules go into one combined specification. The branches below test the
            // same two states separately to decide which further rules to add.
            Add(new QualquerEspecificacao(
                new PropostaDeveEstarEmEdicao(proposta),
                new PropostaDeveEstarEmAnaliseTecnica(proposta)
            ));

            Add(new PropostaDeveTerCapacidadeDePagamento(proposta, fabricaDeVerificadorDeCapacidadeDePagamento));

            // The two ifs are independent. A proposal that the helper places in neither state gets
            // only the three rules added above.
            if (PropostaHelper.EstaEmEdicao(proposta))
            {
                Add(new PropostaDeveTerValorMaiorQueZero(proposta));
                Add(new PropostaDeveTerJurosMinimo(proposta));
                Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
                Add(new PropostaUsuarioDeveSerCriador(proposta, usuario));

                // These two ifs are exclusive: the new flow adds the mandatory-attachment, limit,
                // financial and insurance rules, while the old flow adds only the proposal
                // attachment check.
                if (proposta.FluxoNovo)
                {
                    Add(new PropostaDeveTerTodosOsAnexosObrigatoriosPreenchidos(proposta));
                    Add(new PropostaDeveTerLimiteMaiorQueValorDaProposta(proposta));
                    Add(new PropostaDeveTerTranquilidadeFinanceira(proposta));
                    Add(new PropostaDeveTerSituacaoDoSeguro(proposta));
                }

                if (!proposta.FluxoNovo)
                {
                    Add(new AnexosDaPropostaDevemSerValidos(proposta, listadorDeAnexos, listadorDeAnexosNecessarios));
                }

                // ParaProposta is called now, while the validator is built, so the
                // required-attachment list is fixed at construction.
                Add(new AnexosDevolvidosDevemSerJustificados(proposta.PropostaAnexos, proposta, listadorDeAnexosNecessarios.ParaProposta(proposta)));
                Add(new CedulaDoProdutorRuralDeveSerValida(proposta));
                if (PropostaHelper.PossuiAnaliseTecnica(proposta))
                {
                    // When a proposal in editing has a technical analysis, registration and
                    // attachment failures carry custom messages that send the user back to the
                    // technical analysis.
                    Add(new DeveTerMatriculas(proposta).ComMensagem("Essa proposta precisa ser encaminhada para a análise técnica para adicionar pelo menos uma matrícula antes de ser encaminhada para a análise da sede!"));
                    Add(new AnexosDaAnaliseTecnicaDevemSerValidos(proposta, listadorDeAnexos, listadorDeAnexosNecessarios)
                        .ComMensagem("Essa proposta precisa ser encaminhada para a análise técnica para corrigir os anexos antes de ser encaminhada para a análise da sede!"));
                }
            }

            if (PropostaHelper.EstaEmAnaliseTecnica(proposta))
            {
                // In technical analysis, the user must be an agronomist both by role and as the
                // one assigned to the proposal.
                Add(new UsuarioDeveSerTecnicoAgronomo(usuario));
                Add(new PropostaUsuarioDeveSerTecnicoAgronomo(proposta, usuario));
                Add(new DeveTerMatriculas(proposta));
                Add(new AnexosDaAnaliseTecnicaDevemSerValidos(proposta, listadorDeAnexos, listadorDeAnexosNecessarios));
                // proposta.AnaliseTecnica is read at construction, so in this state the proposal
                // must have a technical analysis object.
                Add(new AnexosDevolvidosDevemSerJustificados(proposta.AnaliseTecnica.AnalisesTecnicaAnexo, proposta, listadorDeAnexosNecessarios.ParaAnaliseTecnica(proposta)));
            }
        }
    }
}
