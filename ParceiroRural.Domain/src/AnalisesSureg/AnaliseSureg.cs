/*
 * Entity holding a proposal's Sureg analysis: credit, insurance, production and revenue data,
 * observations, and links to its collaborator, coordinator analysis, history and child
 * collections. DevolucaoParaSureg snapshots it into HistoricoAnaliseSureg and then resets part of
 * it for the next version.
 */
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Assinantes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.MotivosDeDevolucao;
using ParceiroRural.Domain.SistemasDeProducao;
using ParceiroRural.Domain.TermosDeQuitacao;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public class AnaliseSureg
    {
        /// <summary>
        /// Serves as the analysis key and is copied as IdAnaliseSureg into snapshots and
        /// installments' owner link.
        /// </summary>
        public int IdProposta { get; set; }
        /// <summary>
        /// Incremented by one each time the coordinator returns the proposal; the snapshot keeps
        /// the previous value.
        /// </summary>
        public int Versao { get; set; }
        public int IdColaborador { get; set; }
        /// <summary>
        /// Set to null together with IdHistoricoAnaliseTecnica, Observacao and
        /// ObservacaoParaOTecnico when a new version starts.
        /// </summary>
        public int? IdHistoricoProposta { get; set; }
        public int? IdHistoricoAnaliseTecnica { get; set; }
        public int? IdTipoDeSeguro { get; set; }
        public int? IdTipoDeInstrumentoDeCredito { get; set; }
        public int? IdEmpreendimento { get; set; }
        /// <summary>
        /// Renewed to the current time whenever a new version starts.
        /// </summary>
        public DateTime DataCriacao { get; set; }
        public DateTime? DataEnviadoCelulaDigitacao { get; set; }
        public PassivelDeSeguro BemPassivelDeSeguro { get; set; }
        public string BemFinanciado { get; set; }
        public DateTime? DataDeContratacaoDoSeguro { get; set; }
        /// <summary>
        /// Copied with DataDevolvidoDaRegularizacaoDeAnexo into each snapshot without being reset.
        /// </summary>
        public DateTime? DataEnviadoParaRegularizacaoDeAnexo { get; set; }
        public DateTime? DataDevolvidoDaRegularizacaoDeAnexo { get; set; }
        public string QualSeguradora { get; set; }
        public bool? FoiSeguradoNoBelterel { get; set; }
        public bool? TemSeguroProagro { get; set; }
        public bool? RenovacaoSimplificada { get; set; }
        public Periodicidade? PeriodicidadeDasParcelas { get; set; }
        public bool? CulturaIrrigada { get; set; }
        public decimal? ValorPorTonelada { get; set; }
        public int? AnoInicialDeProducao { get; set; }
        public int? AnoFinalDeProducao { get; set; }
        public DateTime? DataDaApolice { get; set; }
        public string NumeroDaApolice { get; set; }
        public decimal? ValorDoSeguro { get; set; }
        public decimal? ProdutividadeEsperada { get; set; }
        public DateTime? DataDoPlanejamentoTecnico { get; set; }
        public decimal? PrecoEsperadoDeVenda { get; set; }
        public decimal? ReceitaBrutaEsperada { get; set; }
        public decimal? ReceitaAnualBruta { get; set; }
        public decimal? ReceitaOperacionalBruta { get; set; }
        public string ObjetoFinanciado { get; set; }
        public string GarantiasOferecidas { get; set; }
        public string ImoveisBeneficiados { get; set; }
        public bool? Aquisicao { get; set; }
        public bool? Subvencao { get; set; }
        public bool? AstecSeraFinanciado { get; set; }
        public bool? OrcamentoPadrao { get; set; }
        /// <summary>
        /// Observation fields may be null; snapshots store null as an empty string.
        /// </summary>
        public string Observacao { get; set; }
        public string ObservacaoParaOTecnico { get; set; }
        public string ObservacaoParaContratacao { get; set; }
        public string ObservacaoParaAtualizacaoDoCadastro { get; set; }
        public decimal? ValorDaColheita { get; set; }
        /// <summary>
        /// Unlike most amounts here these are non-nullable, so they default to 0 instead of null.
        /// </summary>
        public decimal ValorOrcado { get; set; }
        public decimal ValorDoRecursoProprio { get; set; }
        public decimal ValorDaAstec { get; set; }
        public bool? SistemaDeProducaoOcultado { get; set; }
        public bool? ProdutividadeEsperadaOcultado { get; set; }
        public bool? QuantidadeUnidadeMedidaOcultado { get; set; }
        public bool? RecomendacaoDeInsumoOcultado { get; set; }
        public string DescricaoDoPenhor { get; set; }
        public int? CodigoDoCroqui { get; set; }
        public string ParecerParaSobreposicaoDeArea { get; set; }
        public DateTime? PrimeiraParcelaDeVencimento { get; set; }

        #region Navegação

        public virtual PassivelDeRenovacaoSimplificada PassivelDeRenovacaoSimplificada { get; set; }
        public virtual Propostas.Proposta Proposta { get; set; }
        public virtual TipoDeSeguro TipoDeSeguro { get; set; }
        /// <summary>
        /// DevolucaoParaSureg reads Colaborador.Usuario.Nome, Proposta and AnaliseCoordenador
        /// through these references without loading them explicitly.
        /// </summary>
        public virtual Colaborador Colaborador { get; set; }
        public virtual TipoDeInstrumentoDeCredito TipoDeInstrumentoDeCredito { get; set; }
        public virtual Empreendimento Empreendimento { get; set; }
        public virtual AnaliseCoordenador AnaliseCoordenador { get; set; }
        public virtual HistoricoDaProposta HistoricoDaProposta { get; set; }
        /// <summary>
        /// Every collection starts as an empty HashSet, so a new instance never has a null
        /// collection; DevolucaoParaSureg takes the highest Versao from this one.
        /// </summary>
        public virtual ICollection<HistoricoDaCapacidadeDePagamento> HistoricosDaCapacidadeDePagamento { get; set; } = new HashSet<HistoricoDaCapacidadeDePagamento>();
        /// <summary>
        /// Entries whose attachment no longer belongs to the proposal are deleted when the
        /// coordinator returns it.
        /// </summary>
        public virtual ICollection<AnaliseSuregAnexo> AnalisesSuregAnexo { get; set; } = new HashSet<AnaliseSuregAnexo>();
        public virtual ICollection<SistemaDeProducao> SistemasDeProducao { get; set; } = new HashSet<SistemaDeProducao>();
        public virtual ICollection<ParcelaDeVencimento> Parcelas { get; set; } = new HashSet<ParcelaDeVencimento>();
        public virtual ICollection<Assinante> Assinantes { get; set; } = new HashSet<Assinante>();
        public virtual ICollection<HistoricoAnaliseSureg> HistoricosDaAnaliseSureg { get; set; } = new HashSet<HistoricoAnaliseSureg>();
        public virtual ICollection<MotivoDeDevolucaoDaAnaliseSureg> MotivosDeDevolucaoDaAnaliseDaSureg { get; set; } = new HashSet<MotivoDeDevolucaoDaAnaliseSureg>();

        #endregion
    }
}
