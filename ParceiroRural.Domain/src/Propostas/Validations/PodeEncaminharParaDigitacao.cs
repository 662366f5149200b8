/*
 * Collects the rules for forwarding a proposal to data entry. Any dependency the caller leaves out
 * is taken from the MVC dependency resolver. The role and status rules are picked from the
 * proposal's current status. After them comes a fixed list of checks on the regional analysis,
 * payment capacity, insurance, income limits, property records and attachments. Some rules read
 * the configuration, the context or the two attachment listers.
 */
using IronBug.DomainValidation;
using IronBug.DomainValidation.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using System.Linq;
using System.Web.Mvc;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeEncaminharParaDigitacao : Validator
    {
        public PodeEncaminharParaDigitacao(Proposta proposta, Usuario usuario, IParceiroRuralContext context = null, IConfiguracoes configuracoes = null, IFabricaDeVerificadorDeCapacidadeDePagamento fabrica = null, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios = null, IListadorDeAnexos listadorDeAnexos = null)
        {
            // Every dependency parameter defaults to null, so a caller may pass only proposta and
            // usuario and let each missing service be resolved here.
            if (context == null)
            {
                context = DependencyResolver.Current.GetService<IParceiroRuralContext>();
            }

            if (configuracoes == null)
            {
                configuracoes = DependencyResolver.Current.GetService<IConfiguracoes>();
            }

            if (fabrica == null)
            {
                fabrica = DependencyResolver.Current.GetService<IFabricaDeVerificadorDeCapacidadeDePagamento>();
            }

            if (listadorDeAnexosNecessarios == null)
            {
                listadorDeAnexosNecessarios = DependencyResolver.Current.GetService<IListadorDeAnexosNecessarios>();
            }

            if (listadorDeAnexos == null)
            {
                listadorDeAnexos = DependencyResolver.Current.GetService<IListadorDeAnexos>();
            }

            Add(new PropostaDeveExistir(proposta));

            // This reads proposta before any rule runs, so proposta must be non-null at
            // construction. The captured value may still be null when the proposal has no regional
            // analysis, and the rules at 171 to 175 receive it as is.
            var analiseSureg = proposta.AnaliseSureg;

            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));

            // The role and status rules depend on the current status. For a status in neither
            // group, the regional analysis status rule is added, so the proposal is refused.
            if (StatusDaPropostaAgrupado.AnaliseSureg.Contains(proposta.Status))
            {
                // For a status in the regional analysis group, the user must be in charge of the
                // analysis cell.
                Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
                Add(new PropostaDeveEstarEmAnaliseSureg(proposta));
            }
            else if (proposta.Status == StatusDaProposta.CelulaDigitacaoAguardandoAtualizacaoCadastro)
            {
                // For a proposal waiting on a registration update, the user must instead be in
                // charge of the data entry cell, and the status rule checks that single status.
                Add(new UsuarioDeveSerResponsavelPelaCelulaDeDigitacao(usuario));
                Add(new PropostaDeveEstarNoStatus(proposta, null, StatusDaProposta.CelulaDigitacaoAguardandoAtualizacaoCadastro));
            }
            else
            {
                Add(new PropostaDeveEstarEmAnaliseSureg(proposta));
            }

            // The checkout rule is added whatever the status branch chose.
            Add(new PropostaDeveTerCheckout(proposta, usuario));

            // This presence rule sits next to the rules below that take the captured analysis
            // object directly.
            Add(new PropostaDeveTerAnaliseSureg(proposta));
            // The context is used only here and at 181 and 184.
            Add(new AnaliseSuregDeveTerCamposObrigatoriosPreenchidos(proposta, context));
            Add(new AnaliseSuregDeveInformarOBemFinanciado(proposta));
            Add(new AnaliseSuregDeveInformarSeTemSeguroProagro(proposta));
            Add(new CapacidadeDePagamentoDeveTerBacenDesconsideradoPreenchido(proposta));
            // The factory supplies the payment capacity check.
            Add(new PropostaDeveTerCapacidadeDePagamento(proposta, fabrica));
            Add(new CedulaDoProdutorRuralDeveSerValida(proposta));
            Add(new AnaliseSuregDeveInformarSeBemEhPassivelDeSeguro(proposta));
            Add(new AnaliseSuregDeveTerDataDaApoliceSeTemSeguroProagro(analiseSureg));
            Add(new AnaliseSuregDeveTerNumeroDaApoliceSeTemSeguroProagro(analiseSureg));
            Add(new AnaliseSuregDeveInformarQualSeguradoraSeTemSeguroProagro(analiseSureg));
            Add(new AnaliseSuregDeveTerObjetoFinanciado(analiseSureg));
            Add(new AnaliseSuregDeveTerDataDoPlanejamentoTecnicoSeCulturaPecuaria(analiseSureg));
            // The Pronaf and Pronamp income limits come from the configuration rather than from
            // the proposal.
            Add(new AnaliseSuregDeveTerReceitaAnualBrutaParaPronafMenorQueLimiteConfiguracao(proposta, configuracoes));
            Add(new AnaliseSuregDeveTerReceitaAnualBrutaParaPronampMenorQueLimiteConfiguracao(proposta, configuracoes));
            Add(new AnaliseSuregDevePassarNaRegraDeMcr(proposta));
            Add(new AnaliseSuregDeveTerDatasDePlantioEColheitaValida(proposta));
            Add(new AnaliseSuregDeveTerMatriculasReferenciadasNoCampoImoveisBeneficiados(proposta));
            // The overlapping-registration check needs the context, which suggests it compares
            // against records beyond this proposal.
            Add(new AnaliseSuregNaoDeveTerMatriculasSobrepostas(proposta, context));
            Add(new AnaliseSuregDeveTerCroqui(proposta));
            Add(new CapacidadeDePagamentoDeveTerValoresADesconsiderarInformados(proposta));
            Add(new AnaliseSuregDeveTerCamposObrigatoriosDeAnexosPreenchidos(proposta, context));
            // The data entry and approval-status attachment rules take both listers, in the order
            // required list first, then attached files.
            Add(new AnaliseCelulaDigitacaoAnexosDevemSerValidos(proposta, listadorDeAnexosNecessarios, listadorDeAnexos));
            Add(new AnaliseSuregDeveTerTodosAnexosAprovadosOuPendentes(proposta, listadorDeAnexosNecessarios, listadorDeAnexos));
            Add(new PropostaNaoDeveTerPendenciasSemMotivos(proposta));

            // The same two attachment rules end the awaiting-regularization and coordinator
            // validators.
            Add(new PropostaAnexosDevemTerVencimentoPreenchido(proposta, listadorDeAnexosNecessarios, listadorDeAnexos));
            Add(new AnaliseSuregAnexosDevemTerMotivoPreenchido(proposta, listadorDeAnexosNecessarios, listadorDeAnexos));
        }
    }
}
