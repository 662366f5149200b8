/*
 * Holds the application settings as plain properties and implements IConfiguracoes, so it can be
 * passed wherever that interface is expected. The settings cover day counts and deadlines, cut-off
 * dates, revenue limits, upload limits and extensions, email and SMS connection details,
 * authentication endpoint data, instruction texts and pilot-unit lists.
 */
using ParceiroRural.Domain.Configuracoes;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class ConfiguracoesViewModel : IConfiguracoes
    {
        /// <summary>
        /// This is only a flag; nothing in this class reacts to it.
        /// </summary>
        public bool SalvarConfiguracoesAutomaticamente { get; set; }
        public int GrauMinimoDeJustificativaDaGarantia { get; set; }
        public string CorpoSolicitacaoFinanciamento { get; set; }
        public int PrazoOperacao { get; set; }
        public int CodigoTipoEmprestimoComercial { get; set; }
        public decimal PorcentagemParaValorDaPropostaComercial { get; set; }
        public decimal PorcentagemParaValorAstec { get; set; }
        public int QuantidadeDiasValidadeMatricula { get; set; }
        public bool EmailHabilitado { get; set; }
        /// <summary>
        /// The internal and external hosts are stored as two separate strings.
        /// </summary>
        public string HostInternoAnaliseCredito { get; set; }
        public string HostExternoAnaliseCredito { get; set; }
        public int QuantidadeDiasPropostaReprovada { get; set; }
        public int QuantidadeDiasPropostaCancelada { get; set; }
        public string DenominacaoSocialDoTermoDeQuitacao { get; set; }
        public int QuantidadeDiasTermoDeQuitacao { get; set; }
        public string InstrucoesParaOTecnicoReferenteSolicitacaoProagro { get; set; }
        public string InstrucoesParaOColaboradorImprimirPdfCompostoSolicitacaoProagro { get; set; }
        public string InstrucoesParaAnaliseTecnica { get; set; }
        public string InstrucoesParaSureg { get; set; }
        public string InstrucoesParaAgencia { get; set; }
        public int QuantidadeDeDiasParaAlertarSobreVencimentoDosAnexos { get; set; }
        public int QuantidadeDiasBemPassivelDeSeguro { get; set; }
        public int QuantidadeDiasPropostaComSeguroContratado { get; set; }
        public int QuantidadeDiasPropostaComoInativa { get; set; }
        public int QuantidadeDeDiasParaParaDeExibirPropostaInativa { get; set; }
        public int QuantidadeDiasRecursoLiberado { get; set; }
        public int QuantidadeDeDiasParaAlertarSobreVencimentoDoPrazoDoRecursoLiberado { get; set; }
        /// <summary>
        /// An unset cut-off date holds DateTime.MinValue.
        /// </summary>
        public DateTime DataDeCorteParaRecursosAguardandoLiberacao { get; set; }
        public int QuantidadeDeDiasParaCobrarAgenciasSobrePendenciasDeAnexos { get; set; }
        public int QuantidadeDeDiasDePrazoParaEncaminharDossieDigital { get; set; }
        public DateTime DataDeCorteParaEncaminharDossieDigital { get; set; }
        public int QuantidadeDeDiasPropostaFinalizadas { get; set; }
        /// <summary>
        /// PRONAMP and PRONAF have separate ceilings, both stored as decimal.
        /// </summary>
        public decimal LimiteDeReceitaAnualBrutaParaPronamp { get; set; }
        public decimal LimiteDeReceitaAnualBrutaParaPronaf { get; set; }
        public int RateioPadrao { get; set; }
        public string InstrucaoAoCadastrarAvalista { get; set; }
        public string Email { get; set; }
        public string SenhaDoEmail { get; set; }
        public string LoginDoSms { get; set; }
        public string SenhaDoSms { get; set; }
        public bool SmsHabilitado { get; set; }
        public int IdUsuarioDaAutomacao { get; set; }
        public int QuantidadeDeDiasParaCalcularPrazoMedioDeAnalises { get; set; }
        public string TextoParaNovaOperacao { get; set; }
        public int CapacidadeDeAnaliseDiaria { get; set; }
        public int PrazoParaLiberarOperacao { get; set; }
        public int PrazoParaAlertarSobreLiberarOperacao { get; set; }
        /// <summary>
        /// LimiteDeExposicao is a decimal, like the revenue limits above.
        /// </summary>
        public decimal LimiteDeExposicao { get; set; }
        /// <summary>
        /// Upload size and allowed extensions are kept twice, once for general uploads and once for
        /// the repository. The unit of the size is set by the code that reads it.
        /// </summary>
        public int TamanhoMaximoDeUpload { get; set; }
        /// <summary>
        /// Extensions are held as one string; how entries are separated is decided by the code that
        /// reads it.
        /// </summary>
        public string ExtensoesPermitidasNoUpload { get; set; }
        public int TamanhoMaximoDeUploadDoRepositorio { get; set; }
        public string ExtensoesPermitidasNoUploadDoRepositorio { get; set; }
        public string AutenticacaoUrl { get; set; }
        public string AutenticacaoClientId { get; set; }
        public string AutenticacaoClientSecret { get; set; }
        public string EmailParaAutomacao { get; set; }
        public string ServidorDeEmail { get; set; }
        /// <summary>
        /// The mail port is kept apart from ServidorDeEmail, with SslHabilitado beside them.
        /// </summary>
        public int PortaDoServidorDeEmail { get; set; }
        public bool SslHabilitado { get; set; }
        /// <summary>
        /// Pilot unit ids are kept as a single string, not a list, so consumers must parse it.
        /// </summary>
        public string IdUnidadesPilotoParaChecklistFacil { get; set; }
        public string IdUnidadesPilotoParaFluxoNovo { get; set; }
        /// <summary>
        /// ObrigarFluxoNovo sits beside the pilot list for the new flow.
        /// </summary>
        public bool ObrigarFluxoNovo { get; set; }
        public void Salvar()
        {
        }

        public void UsarCache()
        {
        }
    }
}
