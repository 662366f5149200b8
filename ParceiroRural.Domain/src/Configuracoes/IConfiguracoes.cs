/*
 * Holds the application's tunable settings as read-write properties: day counts and deadlines,
 * percentages and revenue limits, email, SMS and authentication credentials, upload limits, pilot
 * unit lists and instruction texts for each role. Every property has both a getter and a setter,
 * so the same object serves for reading and for editing settings. Salvar and UsarCache take and
 * return nothing, so any persisting or caching acts on the values held by the instance itself.
 */
using System;

namespace ParceiroRural.Domain.Configuracoes
{
    public interface IConfiguracoes
    {
        int GrauMinimoDeJustificativaDaGarantia { get; set; }

        string CorpoSolicitacaoFinanciamento { get; set; }

        int PrazoOperacao { get; set; }

        int CodigoTipoEmprestimoComercial { get; set; }

        decimal PorcentagemParaValorDaPropostaComercial { get; set; }

        decimal PorcentagemParaValorAstec { get; set; }

        int QuantidadeDiasValidadeMatricula { get; set; }

        bool EmailHabilitado { get; set; }

        string HostInternoAnaliseCredito { get; set; }

        string HostExternoAnaliseCredito { get; set; }

        int QuantidadeDiasPropostaReprovada { get; set; }

        int QuantidadeDiasPropostaCancelada { get; set; }

        string DenominacaoSocialDoTermoDeQuitacao { get; set; }

        int QuantidadeDiasTermoDeQuitacao { get; set; }

        string InstrucoesParaOTecnicoReferenteSolicitacaoProagro { get; set; }

        string InstrucoesParaOColaboradorImprimirPdfCompostoSolicitacaoProagro { get; set; }

        string InstrucoesParaAnaliseTecnica { get; set; }

        string InstrucoesParaSureg { get; set; }

        string InstrucoesParaAgencia { get; set; }

        int QuantidadeDeDiasParaAlertarSobreVencimentoDosAnexos { get; set; }

        int QuantidadeDiasBemPassivelDeSeguro { get; set; }

        int QuantidadeDiasPropostaComSeguroContratado { get; set; }

        int QuantidadeDiasPropostaComoInativa { get; set; }

        int QuantidadeDeDiasParaParaDeExibirPropostaInativa { get; set; }

        int QuantidadeDiasRecursoLiberado { get; set; }

        int QuantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado { get; set; }

        /// <summary>
        /// A DateTime cutoff, unlike the neighbouring day counts, which are plain ints.
        /// </summary>
        DateTime DataDeCorteParaRecursosAguardandoLiberacao { get; set; }

        int QuantidadeDeDiasParaCobrarAgenciasSobrePendenciasDeAnexos { get; set; }

        int QuantidadeDeDiasDePrazoParaEncaminharDossieDigital { get; set; }

        DateTime DataDeCorteParaEncaminharDossieDigital { get; set; }

        int QuantidadeDeDiasPropostaFinalizadas { get; set; }

        /// <summary>
        /// Revenue ceilings are decimal, so money comparisons avoid binary floating-point rounding.
        /// </summary>
        decimal LimiteDeReceitaAnualBrutaParaPronamp { get; set; }

        decimal LimiteDeReceitaAnualBrutaParaPronaf { get; set; }

        int RateioPadrao { get; set; }

        string InstrucaoAoCadastrarAvalista { get; set; }

        string Email { get; set; }

        string SenhaDoEmail { get; set; }

        string LoginDoSms { get; set; }

        string SenhaDoSms { get; set; }

        bool SmsHabilitado { get; set; }

        int IdUsuarioDaAutomacao { get; set; }

        string TextoParaNovaOperacao { get; set; }

        int CapacidadeDeAnaliseDiaria { get; set; }

        int PrazoParaLiberarOperacao { get; set; }

        int PrazoParaAlertarSobreLiberarOperacao { get; set; }

        decimal LimiteDeExposicao { get; set; }

        int TamanhoMaximoDeUpload { get; set; }

        /// <summary>
        /// Allowed extensions come as one string, so callers must split it with whatever separator
        /// the stored value uses.
        /// </summary>
        string ExtensoesPermitidasNoUpload { get; set; }

        int TamanhoMaximoDeUploadDoRepositorio { get; set; }

        string ExtensoesPermitidasNoUploadDoRepositorio { get; set; }

        string AutenticacaoUrl { get; set; }

        string AutenticacaoClientId { get; set; }

        string AutenticacaoClientSecret { get; set; }

        string EmailParaAutomacao { get; set; }

        string ServidorDeEmail { get; set; }

        int PortaDoServidorDeEmail { get; set; }

        bool SslHabilitado { get; set; }

        /// <summary>
        /// Pilot unit ids are packed into one string, not a list, and must be parsed before any
        /// lookup.
        /// </summary>
        string IdUnidadesPilotoParaChecklistFacil { get; set; }

        string IdUnidadesPilotoParaFluxoNovo { get; set; }

        bool ObrigarFluxoNovo { get; set; }

        void Salvar();

        void UsarCache();
    }
}
