/*
 * Filters for proposal lists, numbered 1 to 58 implicitly from PropostaEmEdicaoGeral = 1, each
 * with Description text. The members fall into stages: editing, ASTEC technical analysis, Sureg
 * analysis and coordinator approval, registration and credit integration, kit formalisation,
 * physical dossier, outcomes, attachments, letters, Proagro, insurance and resale. The numbering
 * is implicit, so inserting or removing a member anywhere shifts every later value, which matters
 * wherever these numbers are stored or compared.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum Filter
    {
        /// <summary>
        /// PropostaEmEdicaoGeral (1) and PropostaEmEdicao (2) share the Description "em edição", so
        /// a Description cannot be mapped back to a single member.
        /// </summary>
        [Description("em edição")]
        PropostaEmEdicaoGeral = 1,
        [Description("em edição")]
        PropostaEmEdicao,
        [Description("devolvida pelo técnico/agrônomo (re-análise)")]
        PropostaEmEdicaoDevolvidaPeloTecnico,
        /// <summary>
        /// PropostaEmAnaliseTecnicaDevolvidoPelaSureg (8) has this same Description, so the two
        /// members differ only in their values, 4 and 8.
        /// </summary>
        [Description("devolvida pela célula analista/sede (re-análise)")]
        PropostaEmEdicaoDevolvidaPelaSureg,
        [Description("em análise da ASTEC")]
        PropostaEmAnaliseTecnicaGeral,
        [Description("aguardando projeto técnico")]
        PropostaEmAnaliseTecnica,
        [Description("devolvida pelo criador/gerente (re-análise)")]
        PropostaEmAnaliseTecnicaDevolvidoPeloCriador,
        [Description("devolvida pela célula analista/sede (re-análise)")]
        PropostaEmAnaliseTecnicaDevolvidoPelaSureg,
        /// <summary>
        /// PropostaEmAnaliseSuregParaOTecnico (9) and PropostaEmAnaliseSuregGeral (10) also share
        /// one Description.
        /// </summary>
        [Description("em análise na célula analista/sede")]
        PropostaEmAnaliseSuregParaOTecnico,
        [Description("em análise na célula analista/sede")]
        PropostaEmAnaliseSuregGeral,
        [Description("aguardando análise")]
        PropostaEmAnaliseSureg,
        [Description("em análise na célula analista/sede (pré-aprovada)")]
        PropostaEmAnaliseSuregPreAprovada,
        [Description("retorno pelo criador (re-análise)")]
        PropostaEmAnaliseSuregDevolvidaPeloCriador,
        [Description("retorno pelo técnico (re-análise)")]
        PropostaEmAnaliseSuregDevolvidoPeloTecnico,
        [Description("retorno alçada coordenador")]
        PropostaEmAnaliseSuregDevolvidoPeloCoordenador,
        /// <summary>
        /// Six members carry descriptions that mention being under my checkout: 16, 18, 20, 24, 27
        /// and 35. Their names use Minha, Meu or Minha.
        /// </summary>
        [Description("análise em andamento (sob meu chekout)")]
        PropostaPendenteDaMinhaAnaliseSureg,
        [Description("aguardando alçada do coordenador")]
        PropostaAguardandoAlcadaCoordenador,
        [Description("aguardando alçada (sob meu checkout)")]
        PropostaPendenteDaMinhaAlcadaCoordenador,
        [Description("aguardando atualização do cadastro")]
        PropostaAguardandoAtualizacaoDoCadastro,
        [Description("atualização do cadastro em andamento (sob meu chekout)")]
        PropostaAguardandoAtualizacaoDoCadastroSobMeuCheckout,
        [Description("liberado para integração - proposta de crédito")]
        PropostaEmProcessoDeIntegracao,
        [Description("aguardando aprovação da proposta de crédito")]
        PropostaAguardandoRespostaDoAnaliseDeCredito,
        [Description("aguardando inserção na rede colaborativa")]
        PropostaAguardandoCadastroDaOperacao,
        [Description("inserção na rede colaborativa em andamento (sob meu chekout)")]
        PropostaPendenteDeMeuCadastramentoDaOperacao,
        [Description("aguardando aprovação de crédito")]
        PropostaAguardandoAprovacaoDeCredito,
        [Description("aguardando formalização do kit")]
        PropostaNaCelulaDeFormalizacao,
        [Description("formalização do kit em andamento (sob meu checkout)")]
        PropostaPendenteDaMinhaLiberacaoDoKit,
        [Description("kit liberado para impressão")]
        PropostaComKitLiberado,
        [Description("demais kits liberados para impressão")]
        DemaisPropostasComKitLiberado,
        [Description("kit adicional liberado para impressão")]
        PropostaComKitAdicionalLiberado,
        [Description("Dossiê aguardando finalização na agência")]
        PropostasAguardandoEnvioDoDossieFisico,
        [Description("Propostas aguardando correções do dossiê")]
        PropostasAguardandoCorrecoesDoDossieFisico,
        [Description("aguardando recebimento do dossiê")]
        PropostasAguardandoRecebimentoDoDossieFisico,
        [Description("aguardando conferência do dossiê")]
        PropostasAguardandoConferenciaDoDossieFisico,
        [Description("aguardando conferência do dossiê (sob meu checkout)")]
        PropostasAguardandoMinhaConferenciaDoDossieFisico,
        [Description("kit concluído")]
        PropostaComKitConcluido,
        [Description("kit finalizado")]
        PropostaComKitFinalizado,
        [Description("aguardando retorno físico do kit")]
        PropostaAguardandoConclusaoDokit,
        [Description("aguardando finalização do kit")]
        PropostaPendenteDeFinalizacaoDoKit,
        [Description("recursos liberados")]
        PropostaComRecursoLiberado,
        /// <summary>
        /// The outcome filters take values 40 to 43: recursos liberados, reprovadas, Cancelada and
        /// Andamento.
        /// </summary>
        [Description("propostas de crédito reprovadas")]
        PropostaReprovada,
        [Description("Cancelada")]
        PropostaCancelada,
        [Description("Andamento")]
        PropostaEmAndamento,
        [Description("propostas com anexos pendentes")]
        PropostaComAnexosPendentes,
        [Description("propostas com anexos pendentes de análise")]
        PropostaComAnexosPendentesDeAnalise,
        /// <summary>
        /// Todas is 46, in the middle of the list, so it is neither the lowest nor the highest
        /// value and cannot act as a bound in range checks.
        /// </summary>
        [Description("Todas")]
        Todas,
        [Description("cartas aguardando quitação")]
        PropostaComCartaAguardandoQuitacao,
        [Description("cartas aguardando impressão")]
        PropostaComCartaAguardandoImpressao,
        [Description("cartas impressas")]
        PropostaComCartaImpressas,
        [Description("proagro não acionado")]
        ProagroNaoAcionado,
        [Description("propostas sem produtividade informada")]
        PropostasSemProdutividadeInformada,
        [Description("propostas passíveis de seguro")]
        PropostaPassivelDeSeguro,
        [Description("propostas com seguro contratado")]
        PropostaComSeguroContratado,
        [Description("propostas inativas")]
        PropostasInativas,
        [Description("propostas aguardando ajustes")]
        PropostaAguardandoAjustes,
        [Description("propostas aguardando regularização de anexos")]
        PropostasAguardandoRegularizacaoDeAnexo,
        /// <summary>
        /// PropostaEmAnaliseSuregRevenda (57) has the Description "propostas aguardando análise",
        /// which differs from the text on PropostaEmAnaliseSureg (11).
        /// </summary>
        [Description("propostas aguardando análise")]
        PropostaEmAnaliseSuregRevenda,
        /// <summary>
        /// This is the last member, with value 58. A member appended after it leaves every existing
        /// number intact.
        /// </summary>
        [Description("propostas devolvidas da regularização")]
        PropostaEmAnaliseSuregDevolvidoDaRegularizacaoRevenda
    }
}
