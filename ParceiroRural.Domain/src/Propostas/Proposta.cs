/*
 * Defines the proposal entity and a flat timeline record; neither type holds behaviour, both only
 * carry state. Proposta combines scalar values, foreign-key ids, stage dates and status,
 * single-valued navigation properties and collections of related records. It is the object the
 * validators in the Validations namespace receive and hand to their specifications. Timeline
 * repeats a proposal's id, version, unit and per-stage send dates, plus unit number and name, a
 * type string, a resource type and an analyst name, in a shape with no navigation properties.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.Esforcos;
using ParceiroRural.Domain.Finalidades;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Hipotecas;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.InformativosDeCreditoRotativo;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.Produtividades;
using ParceiroRural.Domain.Proagros;
using ParceiroRural.Domain.Protec;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.TermosDeQuitacao;
using ParceiroRural.Domain.TiposDeCultura;
using ParceiroRural.Domain.TiposDeEmprestimos;
using ParceiroRural.Domain.FontesDeRecurso;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Propostas
{
    /// <summary>
    /// Every property has a public getter and setter, so any caller can change status, dates and
    /// links directly. Rules are checked apart from this class, by building a Validator such as
    /// PodeCancelarProposta or PodeDevolverParaEdicao around an instance.
    /// </summary>
    public class Proposta
    {
        public int Id { get; set; }
        /// <summary>
        /// The non-nullable ids (IdAssociado, IdTipoEmprestimo, IdColaborador,
        /// IdUnidadeAtendimento) are 0 on a new instance, and the nullable ones are null. Nothing
        /// here ties an id to the navigation object of the same kind, so setting only one of the
        /// pair leaves them disagreeing.
        /// </summary>
        public int IdAssociado { get; set; }
        public int? IdTecnicoAgronomo { get; set; }
        public int IdTipoEmprestimo { get; set; }
        public int? IdTipoSubcultura { get; set; }
        public int? IdTipoDeCultura { get; set; }
        public int IdColaborador { get; set; }
        public int? IdColaboradorCheckout { get; set; }
        public int? IdColaboradorQueEnviouParaAjuste { get; set; }
        public int IdUnidadeAtendimento { get; set; }
        /// <summary>
        /// Stored as decimal, so an amount such as 0.10 keeps its exact base-10 value instead of
        /// being rounded as a binary fraction.
        /// </summary>
        public decimal Valor { get; set; }
        /// <summary>
        /// StatusAnterior and DataDoUltimoStatus sit beside this value, but the class updates none
        /// of them itself. Code that changes Status has to set the other two if they are to stay in
        /// step.
        /// </summary>
        public StatusDaProposta Status { get; set; }
        public DateTime DataCriacao { get; set; }
        public int Versao { get; set; }
        public decimal QuantidadeUnidadeMedida { get; set; }
        public bool TemOcorrenciaSerasa { get; set; }
        public string JustificativaSerasa { get; set; }
        /// <summary>
        /// Each stage date is an independent nullable value, and null means no date was recorded.
        /// No order is enforced between them, so a Sureg date earlier than the technical-analysis
        /// date is accepted if a caller sets it.
        /// </summary>
        public DateTime? DataEnviadoAnalisaTecnica { get; set; }
        public DateTime? DataEnviadoSureg { get; set; }
        public DateTime? DataEnviadoCoordenador { get; set; }
        public DateTime? DataEnviadoCriador { get; set; }
        public DateTime? DataEnviadoCelulaDigitacaoOperacaoCadastrada { get; set; }
        public DateTime? DataCheckout { get; set; }
        public DateTime? DataCancelado { get; set; }
        public DateTime? DataReprovado { get; set; }
        public bool ImprimiuSolicitacao { get; set; }
        public bool UtilizouInsumosMelririo { get; set; }
        public bool VerifcouPreAprovado { get; set; }
        public DateTime? DataDoUltimoStatus { get; set; }
        public string Parecer { get; set; }
        public DateTime? DataDeInatividade { get; set; }
        public StatusDaProposta? StatusAnterior { get; set; }
        public DateTime? DataDeEnvioParaAjuste { get; set; }
        public string Risco { get; set; }
        public int? IdDaPropostaOriginal { get; set; }
        public int? PrazoDoAjuste { get; set; }
        public bool PularFaseDoTecnico { get; set; }
        public bool DevolverAutomaticamenteParaAgencia { get; set; }
        public decimal? PorcentagemDaAstec { get; set; }
        public decimal Juros { get; set; }
        /// <summary>
        /// Nullable enum: null is a separate state from every member, including whichever member
        /// has the value 0.
        /// </summary>
        public SeguroTranquilidadeFinanceira? SeguroTranquilidadeFinanceira { get; set; }
        /// <summary>
        /// Nullable booleans have three states, so a test written as == true or as == false each
        /// leaves out null.
        /// </summary>
        public bool? TemProtec { get; set; }
        public bool? TemSeguroOuProagro { get; set; }
        public int? IdTipoDeSolo { get; set; }
        public int? IdTipoDeAdDoSolo { get; set; }
        public int? IdTipoDeCultivar { get; set; }
        public int? IdTipoDeManejo { get; set; }
        public int? NumeroDeParcelasDaOperacao { get; set; }
        public int? IdIndexadorDeJuros { get; set; }
        public int Periodo { get; set; }
        public int? CodigoNoAnalise { get; set; }
        /// <summary>
        /// Planting and harvest windows are four separate nullable dates, and nothing here keeps an
        /// initial date before its final date.
        /// </summary>
        public DateTime? DataInicialDeColheita { get; set; }
        public DateTime? DataInicialDePlantio { get; set; }
        public DateTime? DataFinalDeColheita { get; set; }
        public DateTime? DataFinalDePlantio { get; set; }
        public string Composicao { get; set; }
        public int? IdFinalidade { get; set; }
        /// <summary>
        /// Code and name are stored as their own strings beside IdFinalidade and the Finalidade
        /// navigation. They keep whatever values were copied in, even if the linked Finalidade
        /// changes later.
        /// </summary>
        public string CodigoDaFinalidade { get; set; }
        public string NomeDaFinalidade { get; set; }
        public bool Prioridade { get; set; }
        public TipoDeOrcamento? TipoDeOrcamento { get; set; }
        public TipoDeTaxa? TipoDeTaxa { get; set; }
        public bool FluxoNovo { get; set; }
        public TecnologiaDoTipoDeCulturas.Tecnologia? Tecnologia { get; set; }
        public int? NumeroDoCroquiDoGeoCredito { get; set; }
        public string NumeroDoProjeto { get; set; }
        public bool RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes { get; set; }
        public SituacaoDoSeguro? SituacaoDoSeguro { get; set; }
        public AnalisesSureg.Enums.Periodicidade? PeriodicidadeDasParcelas { get; set; }
        public decimal? ValorParaFinanciamento { get; set; }
        public DateTime? DataDeAtualizacaoDoCadastro { get; set; }
        /// <summary>
        /// Navigation properties are virtual, so a derived type can override them. Each one is null
        /// until it is assigned or filled.
        /// </summary>
        public virtual TipoDeCultura TipoDeCultura { get; set; }
        public virtual Associado Associado { get; set; }
        public virtual TecnicoAgronomo TecnicoAgronomo { get; set; }
        public virtual TipoDeEmprestimo TipoDeEmprestimo { get; set; }
        public virtual TipoDeSubcultura TipoDeSubcultura { get; set; }
        public virtual Colaborador Colaborador { get; set; }
        /// <summary>
        /// Colaborador, ColaboradorQueEfeutouCheckout and ColaboradorQueEnviouParaAjuste share one
        /// type, so only the property names tell their roles apart. Nothing in the class links them
        /// to IdColaborador, IdColaboradorCheckout or IdColaboradorQueEnviouParaAjuste.
        /// </summary>
        public virtual Colaborador ColaboradorQueEfeutouCheckout { get; set; }
        public virtual Colaborador ColaboradorQueEnviouParaAjuste { get; set; }
        public virtual UnidadeDeAtendimento UnidadeDeAtendimento { get; set; }
        public virtual AnaliseTecnica AnaliseTecnica { get; set; }
        public virtual AnaliseSureg AnaliseSureg { get; set; }
        public virtual AnaliseCelulaDigitacao AnaliseCelulaDigitacao { get; set; }
        public virtual CapacidadeDePagamento CapacidadeDePagamento { get; set; }
        public virtual PreAprovado PreAprovado { get; set; }
        public virtual Kit Kit { get; set; }
        public virtual TermoDeQuitacao TermoDeQuitacao { get; set; }
        public virtual Proagro Proagro { get; set; }
        public virtual RecursoLiberado RecursoLiberado { get; set; }
        public virtual DadosDaProposta DadosDaProposta { get; set; }
        public virtual PreFormalisticaBndes PreFormalisticaBndes { get; set; }
        public virtual TipoDeSolo TipoDeSolo { get; set; }
        public virtual TipoDeAdDoSolo TipoDeAdDoSolo { get; set; }
        public virtual TipoDeCultivar TipoDeCultivar { get; set; }
        public virtual TipoDeManejo TipoDeManejo { get; set; }
        public virtual IndexadorDeJuros IndexadorDeJuros { get; set; }
        public virtual InformativoDeCreditoRotativo InformativoDeCreditoRotativo { get; set; }
        public virtual SeguroProagro SeguroProagro { get; set; }
        public virtual CedulaDoProdutorRural CedulaDoProdutorRural { get; set; }
        public virtual Finalidade Finalidade { get; set; }
        /// <summary>
        /// These collections start as empty HashSets, so a new Proposta accepts Add calls without
        /// null checks. A HashSet skips an item equal to one it already holds, and the element
        /// type's Equals and GetHashCode decide equality. Each setter can still replace the whole
        /// collection, null included.
        /// </summary>
        public virtual ICollection<Avalista> Avalistas { get; set; } = new HashSet<Avalista>();
        public virtual ICollection<Garantia> Garantias { get; set; } = new HashSet<Garantia>();
        public virtual ICollection<DebitoDeRateio> DebitosDeRateio { get; set; } = new HashSet<DebitoDeRateio>();
        public virtual ICollection<PendenciaAnexo> PendenciasDeAnexos { get; set; } = new HashSet<PendenciaAnexo>();
        public virtual ICollection<Revenda> Revendas { get; set; } = new HashSet<Revenda>();
        public virtual ICollection<PrePropostaDoLojista> PrePropostasDoLojista { get; set; } = new HashSet<PrePropostaDoLojista>();
        public virtual ICollection<HistoricoDaProposta> HistoricosDaProposta { get; set; } = new HashSet<HistoricoDaProposta>();
        public virtual ICollection<PropostaAnexo> PropostaAnexos { get; set; } = new HashSet<PropostaAnexo>();
        public virtual ICollection<ParecerDoAnexoDoDossie> PareceresDoAnexoDoDossie { get; set; } = new HashSet<ParecerDoAnexoDoDossie>();
        public virtual ICollection<Produtividade> Produtividades { get; set; } = new HashSet<Produtividade>();
        public virtual ICollection<Esforco> Esforcos { get; set; } = new HashSet<Esforco>();
        public virtual ICollection<PropostaApontamento> PropostasApontamentos { get; set; } = new HashSet<PropostaApontamento>();
        public virtual ICollection<Avaliacao> Avaliacoes { get; set; } = new HashSet<Avaliacao>();
        public virtual ICollection<AnaliseTecnicaMatricula> AnalisesTecnicaMatriculas { get; set; } = new HashSet<AnaliseTecnicaMatricula>();
        public virtual ICollection<HistoricoDaCapacidadeDePagamento> HistoricosDaCapacidadeDePagamento { get; set; } = new HashSet<HistoricoDaCapacidadeDePagamento>();
        public virtual ICollection<RenovacaoSimplificada> RenovacoesSimplificadas { get; set; } = new HashSet<RenovacaoSimplificada>();
        public virtual ICollection<PendenciaDeAnexoNecessario> PendenciasDeAnexosNecessarios { get; set; } = new HashSet<PendenciaDeAnexoNecessario>();
        public virtual ICollection<Anexo> AnexosDoAssociado { get; set; } = new HashSet<Anexo>();
        /// <summary>
        /// This property has no initializer, so on a newly constructed Proposta it is null, unlike
        /// the collections around it.
        /// </summary>
        public virtual ICollection<Historico> Historicos { get; set; }
        public virtual ICollection<OfertasProntas.OfertaPronta> OfertasProntas { get; set; } = new HashSet<OfertasProntas.OfertaPronta>();
        public virtual ICollection<Hipotecas.Hipoteca> Hipotecas { get; set; } = new HashSet<Hipotecas.Hipoteca>();
        public virtual ICollection<CamposDinamicos.RespostaDoCriador> RespostasDoCriador { get; set; } = new HashSet<CamposDinamicos.RespostaDoCriador>();
    }

    /// <summary>
    /// Sealed, data-only type. The unit number and name, Tipo and Analista are plain strings rather
    /// than linked objects, so a value carries no navigation and can be filled from any source that
    /// yields these columns.
    /// </summary>
    public sealed class Timeline
    {
        public int IdProposta { get; set; }
        public int Versao { get; set; }
        public int IdUnidadeAtendimento { get; set; }
        public string NumeroUnidadeAtendimento { get; set; }
        public string NomeUnidadeAtendimento { get; set; }
        public string Tipo { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime? DataEnviadoAnalisaTecnica { get; set; }
        public DateTime? DataEnviadoSureg { get; set; }
        public DateTime? DataEnviadoCoordenador { get; set; }
        public DateTime? DataEnviadoCriador { get; set; }
        public DateTime? DataEnviadoCelulaDigitacao { get; set; }
        /// <summary>
        /// Non-nullable enum, so it holds the member with value 0 when nothing assigns it.
        /// </summary>
        public TipoDeRecurso TipoDeRecurso { get; set; }
        public string Analista { get; set; }
    }
}
