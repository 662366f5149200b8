/*
 * Maps the dbo.Proposta table to a LINQ to SQL entity and puts the credit-proposal workflow rules
 * on top of it. Each column sits in a private field behind a property whose setter raises
 * PropertyChanging before the write and PropertyChanged after it, which is how a DataContext
 * notices edits. Foreign-key id setters refuse to change once the matching reference is loaded or
 * assigned. Related rows are held in EntityRef (one row) and EntitySet (many rows) fields, and the
 * association setters and attach/detach callbacks keep both ends of each link and the key fields
 * in step. The remaining methods read Status, dates and related rows to answer permission
 * questions (Pode...), state questions (Esta...) and guard questions (Deve..., which throw
 * ExpectedException or return the same instance), several of them delegating checkout and typing
 * state to PropostaCheckoutHelper and PropostaDigitacaoHelper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using AssociationAttribute = System.Data.Linq.Mapping.AssociationAttribute;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using IronBug.Helpers;
using ParceiroRural.Domain;
using DraleVel.Models;
using TelroZa.BLL;
using PrivatraUtil3;
using PrivatraUtil3.Linq;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using DraleVel.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using TelroZa.Domain.CapacidadesDePagameto;
using System.Collections;
using DraleVel.Enumeradores;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Digitacao;

namespace TelroZa.Context
{
    /// <summary>
    /// Binds the class to the dbo.Proposta table for LINQ to SQL, while MetadataType points
    /// DataAnnotations attribute lookups at PropostaMetadata so validation and display attributes
    /// can live outside this mapping.
    /// </summary>
    [Table(Name="dbo.Proposta")]
    [MetadataType(typeof(PropostaMetadata))]
    public class Proposta : INotifyPropertyChanging, INotifyPropertyChanged, IEntity, IProposta
    {
        /// <summary>
        /// One shared instance with an empty property name is reused by every setter, so raising
        /// PropertyChanging allocates nothing; listeners learn only that something on this entity
        /// is about to change, not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Identity primary key; it stays 0 on a new instance until the insert is submitted, and
        /// ENova relies on that.
        /// </summary>
        private int _Id;

        /// <summary>
        /// Key of the owning Associado row; the Associado association setter writes this field
        /// directly so its own guard is not hit.
        /// </summary>
        private int _IdAssociado;

        /// <summary>
        /// Nullable key matched against TecnicoAgronomo.IdUsuario; null means no technician is
        /// linked, which AnexosNecessarios and PodeEncaminharParaSureg(Usuario) treat like skipping
        /// the technician phase.
        /// </summary>
        private System.Nullable<int> _IdTecnicoAgronomo;

        /// <summary>
        /// Key of the loan type; besides the property and the TipoEmprestimo association,
        /// ForcarAlteracaoTipoEmprestimo writes it directly.
        /// </summary>
        private int _IdTipoEmprestimo;

        /// <summary>
        /// Amount of the proposal, stored as Decimal(18,2).
        /// </summary>
        private decimal _Valor;

        private System.Nullable<int> _IdTipoSubcultura;

        private System.Nullable<int> _IdTipoDeCultura;

        /// <summary>
        /// Holds a StatusDaProposta value as a plain int; every state check casts it back to the
        /// enum or compares it with a cast enum member.
        /// </summary>
        private int _Status;

        private int _IdUnidadeAtendimento;

        /// <summary>
        /// Row creation date; DataRealDeCriacao compares it with the creation dates of the history
        /// rows.
        /// </summary>
        private System.DateTime _DataCriacao;

        /// <summary>
        /// Key of the creating collaborator, matched against Colaborador.IdUsuario;
        /// ECriadorDaProposta compares it with the caller's IdUsuario.
        /// </summary>
        private int _IdColaborador;

        /// <summary>
        /// First version number appended after the Id by VersaoFormatada; zero is left out of that
        /// text.
        /// </summary>
        private int _Versao;

        private decimal _QuantidadeUnidadeMedida;

        private bool _TemOcorrenciaSerasa;

        private string _JustificativaSerasa;

        private System.Nullable<System.DateTime> _DataEnviadoAnalisaTecnica;

        private System.Nullable<System.DateTime> _DataEnviadoSureg;

        private System.Nullable<System.DateTime> _DataEnviadoCoordenador;

        private System.Nullable<System.DateTime> _DataEnviadoCriador;

        private System.Nullable<System.DateTime> _DataEnviadoCelulaDigitacaoOperacaoCadastrada;

        /// <summary>
        /// Moment of the current checkout; it appears in the message of
        /// DeveSerColaboradorEfetuouCheckout.
        /// </summary>
        private System.Nullable<System.DateTime> _DataCheckout;

        /// <summary>
        /// Collaborator holding the checkout, matched against IdUsuario through the Colaborador1
        /// association.
        /// </summary>
        private System.Nullable<int> _IdColaboradorCheckout;

        private System.Nullable<int> _IdNoAnalise;

        private System.Nullable<int> _CodigoNoAnalise;

        /// <summary>
        /// Presence of this date alone makes Cancelada return true, independently of Status.
        /// </summary>
        private System.Nullable<System.DateTime> _DataCancelado;

        private System.Nullable<System.DateTime> _DataReprovado;

        /// <summary>
        /// Must be true before the proposal can be sent to technical analysis or to Sureg, and
        /// DeveTerImprimidoSolicitacao throws while it is false.
        /// </summary>
        private bool _ImprimiuSolicitacao;

        private bool _UtilizouInsumosMelririo;

        /// <summary>
        /// Returned unchanged by DataRecebimento.
        /// </summary>
        private System.Nullable<System.DateTime> _DataDoUltimoStatus;

        private string _Parecer;

        private System.Nullable<System.DateTime> _DataDeInatividade;

        private System.Nullable<int> _StatusAnterior;

        private System.Nullable<System.DateTime> _DataDeEnvioParaAjuste;

        /// <summary>
        /// Key of the collaborator who sent the proposal back for adjustment, backing the
        /// Colaborador2 association.
        /// </summary>
        private System.Nullable<int> _IdColaboradorQueEnviouParaAjuste;

        private string _Risco;

        /// <summary>
        /// Self reference: the key of the proposal this one was derived from, backing Proposta1 and
        /// the Propostas set on the other instance.
        /// </summary>
        private System.Nullable<int> _IdDaPropostaOriginal;

        private bool _VerifcouPreAprovado;

        private System.Nullable<int> _PrazoDoAjuste;

        /// <summary>
        /// When true the technician phase is skipped: PodeEncaminharParaAnaliseTecnica is blocked,
        /// PodeEncaminharParaSureg(Usuario) allows sending without a technical analysis, and
        /// DevePularFaseDoTecnico throws.
        /// </summary>
        private bool _PularFaseDoTecnico;

        private bool _DevolverAutomaticamenteParaAgencia;

        private System.Nullable<decimal> _PorcentagemDaAstec;

        /// <summary>
        /// Interest value, Decimal(18,2) and NOT NULL, so it defaults to 0 rather than null.
        /// </summary>
        private decimal _Juros;

        /// <summary>
        /// Raw int behind the TipoDeSeguroTranquilidadeFinanceiraFinanceira enum property.
        /// </summary>
        private System.Nullable<int> _SeguroTranquilidadeFinanceira;

        private System.Nullable<int> _IdTipoDeSolo;

        private System.Nullable<int> _IdTipoDeCultivar;

        private System.Nullable<int> _IdTipoDeManejo;

        /// <summary>
        /// Nullable flag; TemProtecPreenchido uses only whether it has a value, not the value
        /// itself.
        /// </summary>
        private System.Nullable<bool> _TemProtec;

        /// <summary>
        /// Nullable flag read through GetValueOrDefault in TemProtecPreenchido, so null counts as
        /// false.
        /// </summary>
        private System.Nullable<bool> _TemSeguroOuProagro;

        private System.Nullable<int> _NumeroDeParcelasDaOperacao;

        private System.Nullable<int> _IdIndexadorDeJuros;

        private System.Nullable<System.DateTime> _DataInicialDeColheita;

        private System.Nullable<System.DateTime> _DataFinalDeColheita;

        private System.Nullable<System.DateTime> _DataInicialDePlantio;

        private System.Nullable<System.DateTime> _DataFinalDePlantio;

        /// <summary>
        /// NOT NULL period number, 0 by default on a new instance.
        /// </summary>
        private int _Periodo;

        private System.Nullable<int> _IdTipoDeAdDoSolo;

        /// <summary>
        /// Fits a VarChar(3) column, so longer strings will not fit when saved.
        /// </summary>
        private string _Composicao;

        private System.Nullable<int> _IdFinalidade;

        private string _CodigoDaFinalidade;

        private string _NomeDaFinalidade;

        private System.Nullable<int> _TipoDeOrcamento;

        private System.Nullable<int> _PeriodicidadeDasParcelas;

        private System.Nullable<int> _TipoDeTaxa;

        private bool _FluxoNovo;

        private System.Nullable<int> _Tecnologia;

        private string _NumeroDoProjeto;

        private System.Nullable<int> _NumeroDoCroquiDoGeoCredito;

        private bool _RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes;

        private System.Nullable<decimal> _ValorParaFinanciamento;

        private System.Nullable<System.DateTime> _DataDeAtualizacaoDoCadastro;

        private System.Nullable<int> _SituacaoDoSeguro;

        /// <summary>
        /// Unique one-to-one link to the typing-cell analysis row whose IdProposta points here; the
        /// default struct means nothing is loaded or assigned yet.
        /// </summary>
        private EntityRef<AnaliseCelulaDigitacao> _AnaliseCelulaDigitacao;

        private EntityRef<AnaliseSureg> _AnaliseSureg;

        private EntityRef<AnaliseTecnica> _AnaliseTecnica;

        /// <summary>
        /// One-to-many collection of rows whose key points at this proposal's Id; created in the
        /// constructor with attach/detach callbacks.
        /// </summary>
        private EntitySet<AnaliseTecnicaMatricula> _AnaliseTecnicaMatriculas;

        private EntitySet<Avaliacao> _Avaliacaos;

        private EntitySet<Avalista> _Avalistas;

        /// <summary>
        /// One-to-one link read by DeveTerCapacidadeDePagamento and handed to the capacity-check
        /// factory, even when null.
        /// </summary>
        private EntityRef<CapacidadeDePagamento> _CapacidadeDePagamento;

        private EntityRef<CedulaDoProdutorRural> _CedulaDoProdutorRural;

        private EntityRef<DadosDaProposta> _DadosDaProposta;

        private EntitySet<DebitoDeRateio> _DebitoDeRateios;

        private EntitySet<Esforco> _Esforcos;

        private EntitySet<Garantia> _Garantias;

        private EntitySet<Historico> _Historicos;

        private EntitySet<HistoricoCapacidadeDePagamento> _HistoricoCapacidadeDePagamentos;

        private EntitySet<HistoricoProposta> _HistoricoPropostas;

        /// <summary>
        /// One-to-one Kit row; several kit and dossier checks dereference it, so they need it
        /// present when their status test passes.
        /// </summary>
        private EntityRef<Kit> _Kit;

        private EntitySet<OfertaPronta> _OfertaProntas;

        private EntitySet<ParecerDoAnexoDoDossie> _ParecerDoAnexoDoDossies;

        private EntitySet<PendenciaAnexo> _PendenciaAnexos;

        private EntitySet<PendenciaDeAnexoNecessario> _PendenciaDeAnexoNecessarios;

        /// <summary>
        /// One-to-one pre-approval row; an approved one short-circuits EPreAprovado,
        /// DeveTerCapacidadeDePagamento and ApresentarAbaDeCapacidadeDePagamento.
        /// </summary>
        private EntityRef<PreAprovado> _PreAprovado;

        private EntityRef<PreFormalisticaBnde> _PreFormalisticaBnde;

        private EntitySet<PrePropostaDoLojista> _PrePropostaDoLojistas;

        private EntityRef<Proagro> _Proagro;

        private EntitySet<Produtividade> _Produtividades;

        /// <summary>
        /// Proposals derived from this one, that is rows whose IdDaPropostaOriginal equals this Id;
        /// its callbacks set Proposta1 rather than a Proposta property.
        /// </summary>
        private EntitySet<Proposta> _Propostas;

        private EntitySet<PropostaAnexo> _PropostaAnexos;

        private EntitySet<PropostaApontamento> _PropostaApontamentos;

        private EntitySet<RenovacaoSimplificada> _RenovacaoSimplificadas;

        /// <summary>
        /// Reseller rows; having any makes the proposal directed and blocks cancelling and sending
        /// to the coordinator.
        /// </summary>
        private EntitySet<Revenda> _Revendas;

        private EntityRef<SeguroProagro> _SeguroProagro;

        private EntityRef<TermoDeQuitacao> _TermoDeQuitacao;

        /// <summary>
        /// Parent Associado reference behind the IdAssociado key.
        /// </summary>
        private EntityRef<Associado> _Associado;

        /// <summary>
        /// Creator reference, keyed by IdColaborador; exposed again as ColaboradorCriador.
        /// </summary>
        private EntityRef<Colaborador> _Colaborador;

        /// <summary>
        /// Checkout holder reference, keyed by IdColaboradorCheckout; exposed again as
        /// ColaboradorCheckout and through IProposta.
        /// </summary>
        private EntityRef<Colaborador> _Colaborador1;

        /// <summary>
        /// Reference to the collaborator who sent the proposal for adjustment, keyed by
        /// IdColaboradorQueEnviouParaAjuste.
        /// </summary>
        private EntityRef<Colaborador> _Colaborador2;

        private EntityRef<Finalidade> _Finalidade;

        /// <summary>
        /// The original proposal this one derives from, the parent side of the self association.
        /// </summary>
        private EntityRef<Proposta> _Proposta1;

        private EntityRef<IndexadorJuro> _IndexadorJuro;

        private EntityRef<TecnicoAgronomo> _TecnicoAgronomo;

        private EntityRef<TipoDeAdDoSolo> _TipoDeAdDoSolo;

        private EntityRef<TipoDeCultivar> _TipoDeCultivar;

        private EntityRef<TipoDeManejo> _TipoDeManejo;

        private EntityRef<TipoDeSolo> _TipoDeSolo;

        private EntityRef<TipoEmprestimo> _TipoEmprestimo;

        private EntityRef<TipoSubcultura> _TipoSubcultura;

        private EntityRef<TipoCultura> _TipoCultura;

        private EntityRef<UnidadeAtendimento> _UnidadeAtendimento;

        private const string Alta = "alta";

        private const string Media = "media";

        private const string Baixa = "baixa";

        /// <summary>
        /// Gives every association field a usable starting state: references start empty and
        /// collections are wired to this instance so that adding or removing a child updates the
        /// child's back-reference.
        /// </summary>
        public Proposta()
        {
            // The default EntityRef has neither a loaded nor an assigned value; this is what lets
            // the foreign-key id setters accept changes until an association is touched.
            this._AnaliseCelulaDigitacao = default(EntityRef<AnaliseCelulaDigitacao>);
            this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
            this._AnaliseTecnica = default(EntityRef<AnaliseTecnica>);
            // The first callback runs when an item is added to the set and the second when it is
            // removed; each raises PropertyChanging on this proposal and sets or clears the item's
            // Proposta reference.
            this._AnaliseTecnicaMatriculas = new EntitySet<AnaliseTecnicaMatricula>(new Action<AnaliseTecnicaMatricula>(this.attach_AnaliseTecnicaMatriculas), new Action<AnaliseTecnicaMatricula>(this.detach_AnaliseTecnicaMatriculas));
            this._Avaliacaos = new EntitySet<Avaliacao>(new Action<Avaliacao>(this.attach_Avaliacaos), new Action<Avaliacao>(this.detach_Avaliacaos));
            this._Avalistas = new EntitySet<Avalista>(new Action<Avalista>(this.attach_Avalistas), new Action<Avalista>(this.detach_Avalistas));
            this._CapacidadeDePagamento = default(EntityRef<CapacidadeDePagamento>);
            this._CedulaDoProdutorRural = default(EntityRef<CedulaDoProdutorRural>);
            this._DadosDaProposta = default(EntityRef<DadosDaProposta>);
            this._DebitoDeRateios = new EntitySet<DebitoDeRateio>(new Action<DebitoDeRateio>(this.attach_DebitoDeRateios), new Action<DebitoDeRateio>(this.detach_DebitoDeRateios));
            this._Esforcos = new EntitySet<Esforco>(new Action<Esforco>(this.attach_Esforcos), new Action<Esforco>(this.detach_Esforcos));
            this._Garantias = new EntitySet<Garantia>(new Action<Garantia>(this.attach_Garantias), new Action<Garantia>(this.detach_Garantias));
            this._Historicos = new EntitySet<Historico>(new Action<Historico>(this.attach_Historicos), new Action<Historico>(this.detach_Historicos));
            this._HistoricoCapacidadeDePagamentos = new EntitySet<HistoricoCapacidadeDePagamento>(new Action<HistoricoCapacidadeDePagamento>(this.attach_HistoricoCapacidadeDePagamentos), new Action<HistoricoCapacidadeDePagamento>(this.detach_HistoricoCapacidadeDePagamentos));
            this._HistoricoPropostas = new EntitySet<HistoricoProposta>(new Action<HistoricoProposta>(this.attach_HistoricoPropostas), new Action<HistoricoProposta>(this.detach_HistoricoPropostas));
            this._Kit = default(EntityRef<Kit>);
            this._OfertaProntas = new EntitySet<OfertaPronta>(new Action<OfertaPronta>(this.attach_OfertaProntas), new Action<OfertaPronta>(this.detach_OfertaProntas));
            this._ParecerDoAnexoDoDossies = new EntitySet<ParecerDoAnexoDoDossie>(new Action<ParecerDoAnexoDoDossie>(this.attach_ParecerDoAnexoDoDossies), new Action<ParecerDoAnexoDoDossie>(this.detach_ParecerDoAnexoDoDossies));
            this._PendenciaAnexos = new EntitySet<PendenciaAnexo>(new Action<PendenciaAnexo>(this.attach_PendenciaAnexos), new Action<PendenciaAnexo>(this.detach_PendenciaAnexos));
            this._PendenciaDeAnexoNecessarios = new EntitySet<PendenciaDeAnexoNecessario>(new Action<PendenciaDeAnexoNecessario>(this.attach_PendenciaDeAnexoNecessarios), new Action<PendenciaDeAnexoNecessario>(this.detach_PendenciaDeAnexoNecessarios));
            this._PreAprovado = default(EntityRef<PreAprovado>);
            this._PreFormalisticaBnde = default(EntityRef<PreFormalisticaBnde>);
            this._PrePropostaDoLojistas = new EntitySet<PrePropostaDoLojista>(new Action<PrePropostaDoLojista>(this.attach_PrePropostaDoLojistas), new Action<PrePropostaDoLojista>(this.detach_PrePropostaDoLojistas));
            this._Proagro = default(EntityRef<Proagro>);
            this._Produtividades = new EntitySet<Produtividade>(new Action<Produtividade>(this.attach_Produtividades), new Action<Produtividade>(this.detach_Produtividades));
            // The self collection uses attach_Propostas and detach_Propostas, which point the
            // child's Proposta1 at this instance.
            this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));
            this._PropostaAnexos = new EntitySet<PropostaAnexo>(new Action<PropostaAnexo>(this.attach_PropostaAnexos), new Action<PropostaAnexo>(this.detach_PropostaAnexos));
            this._PropostaApontamentos = new EntitySet<PropostaApontamento>(new Action<PropostaApontamento>(this.attach_PropostaApontamentos), new Action<PropostaApontamento>(this.detach_PropostaApontamentos));
            this._RenovacaoSimplificadas = new EntitySet<RenovacaoSimplificada>(new Action<RenovacaoSimplificada>(this.attach_RenovacaoSimplificadas), new Action<RenovacaoSimplificada>(this.detach_RenovacaoSimplificadas));
            this._Revendas = new EntitySet<Revenda>(new Action<Revenda>(this.attach_Revendas), new Action<Revenda>(this.detach_Revendas));
            this._SeguroProagro = default(EntityRef<SeguroProagro>);
            this._TermoDeQuitacao = default(EntityRef<TermoDeQuitacao>);
            this._Associado = default(EntityRef<Associado>);
            this._Colaborador = default(EntityRef<Colaborador>);
            this._Colaborador1 = default(EntityRef<Colaborador>);
            this._Colaborador2 = default(EntityRef<Colaborador>);
            this._Finalidade = default(EntityRef<Finalidade>);
            // Starts with no original proposal, so IdDaPropostaOriginal can still be set directly
            // on a fresh instance.
            this._Proposta1 = default(EntityRef<Proposta>);
            this._IndexadorJuro = default(EntityRef<IndexadorJuro>);
            this._TecnicoAgronomo = default(EntityRef<TecnicoAgronomo>);
            this._TipoDeAdDoSolo = default(EntityRef<TipoDeAdDoSolo>);
            this._TipoDeCultivar = default(EntityRef<TipoDeCultivar>);
            this._TipoDeManejo = default(EntityRef<TipoDeManejo>);
            this._TipoDeSolo = default(EntityRef<TipoDeSolo>);
            this._TipoEmprestimo = default(EntityRef<TipoEmprestimo>);
            this._TipoSubcultura = default(EntityRef<TipoSubcultura>);
            this._TipoCultura = default(EntityRef<TipoCultura>);
            this._UnidadeAtendimento = default(EntityRef<UnidadeAtendimento>);
        }

        /// <summary>
        /// Database-generated identity: IsDbGenerated keeps the value out of inserts and
        /// AutoSync.OnInsert copies the new identity back after SubmitChanges. UpdateCheck.Never,
        /// used on every column here, leaves the column out of the WHERE clause of updates and
        /// deletes, so the value read earlier is not compared with the stored one.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Equal values return early, so assigning the same value raises no events and the
                // change tracker sees no change.
                if ((this._Id != value))
                {
                    // PropertyChanging has to fire before the field is written so that a tracking
                    // DataContext can keep the original values; writing first would lose them.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Non-nullable foreign key to Associado.Id; on a new instance it is 0 until set or until
        /// an Associado is assigned.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdAssociado", DbType="Int NOT NULL")]
        public int IdAssociado
        {
            get
            {
                return this._IdAssociado;
            }
            set
            {
                if ((this._IdAssociado != value))
                {
                    // Once the Associado reference has been loaded or assigned, changing the raw
                    // key would leave the reference and the key disagreeing, so LINQ to SQL's
                    // exception is thrown; to move the proposal assign the Associado property
                    // instead, which rewrites this key itself.
                    if (this._Associado.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdAssociado = value;
                    this.SendPropertyChanged("IdAssociado");
                }
            }
        }

        /// <summary>
        /// Nullable key compared with TecnicoAgronomo.IdUsuario, not with an Id column;
        /// ETecnicoDaProposta compares it with the technician passed in.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdTecnicoAgronomo", DbType="Int")]
        public System.Nullable<int> IdTecnicoAgronomo
        {
            get
            {
                return this._IdTecnicoAgronomo;
            }
            set
            {
                if ((this._IdTecnicoAgronomo != value))
                {
                    // Same guard as the other keys: after TecnicoAgronomo has been read or
                    // assigned, change the technician through that property, not through this id.
                    if (this._TecnicoAgronomo.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdTecnicoAgronomo = value;
                    this.SendPropertyChanged("IdTecnicoAgronomo");
                }
            }
        }

        /// <summary>
        /// Non-nullable key of the loan type; Direcionada, DeveTerCapacidadeDePagamento and
        /// ApresentarAbaDeCapacidadeDePagamento read the related TipoEmprestimo row, so it must
        /// resolve.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdTipoEmprestimo", DbType="Int NOT NULL")]
        public int IdTipoEmprestimo
        {
            get
            {
                return this._IdTipoEmprestimo;
            }
            set
            {
                if ((this._IdTipoEmprestimo != value))
                {
                    // When a TipoEmprestimo reference is already loaded this throws;
                    // ForcarAlteracaoTipoEmprestimo exists to write the key after resetting that
                    // reference.
                    if (this._TipoEmprestimo.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdTipoEmprestimo = value;
                    this.SendPropertyChanged("IdTipoEmprestimo");
                }
            }
        }

        /// <summary>
        /// Amount with two decimal places within 18 digits; a value with more decimals in memory
        /// will not keep them after a save and reload.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_Valor", DbType="Decimal(18,2) NOT NULL")]
        public decimal Valor
        {
            get
            {
                return this._Valor;
            }
            set
            {
                if ((this._Valor != value))
                {
                    this.SendPropertyChanging();
                    this._Valor = value;
                    this.SendPropertyChanged("Valor");
                }
            }
        }

        /// <summary>
        /// Nullable key of the subculture type, guarded by the TipoSubcultura reference.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdTipoSubcultura", DbType="Int")]
        public System.Nullable<int> IdTipoSubcultura
        {
            get
            {
                return this._IdTipoSubcultura;
            }
            set
            {
                if ((this._IdTipoSubcultura != value))
                {
                    if (this._TipoSubcultura.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdTipoSubcultura = value;
                    this.SendPropertyChanged("IdTipoSubcultura");
                }
            }
        }

        /// <summary>
        /// Nullable key whose reference is the TipoCultura association, not a property called
        /// TipoDeCultura.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdTipoDeCultura", DbType="Int")]
        public System.Nullable<int> IdTipoDeCultura
        {
            get
            {
                return this._IdTipoDeCultura;
            }
            set
            {
                if ((this._IdTipoDeCultura != value))
                {
                    if (this._TipoCultura.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdTipoDeCultura = value;
                    this.SendPropertyChanged("IdTipoDeCultura");
                }
            }
        }

        /// <summary>
        /// Workflow state as an int; it is written with no check against StatusDaProposta, so any
        /// int is accepted and the Esta... methods simply fail to match unknown values.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_Status", DbType="Int NOT NULL")]
        public int Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                if ((this._Status != value))
                {
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// Nullable int with no association or guard; only stored and returned.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_Tecnologia", DbType="Int")]
        public System.Nullable<int> Tecnologia
        {
            get
            {
                return this._Tecnologia;
            }
            set
            {
                if ((this._Tecnologia != value))
                {
                    this.SendPropertyChanging();
                    this._Tecnologia = value;
                    this.SendPropertyChanged("Tecnologia");
                }
            }
        }

        /// <summary>
        /// Non-nullable key of the service unit; PodeInformarEnvioDoDossieFisico and
        /// PodeEfetuarAnaliseDosAnexosPendentes compare it with the user's unit ids.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdUnidadeAtendimento", DbType="Int NOT NULL")]
        public int IdUnidadeAtendimento
        {
            get
            {
                return this._IdUnidadeAtendimento;
            }
            set
            {
                if ((this._IdUnidadeAtendimento != value))
                {
                    if (this._UnidadeAtendimento.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUnidadeAtendimento = value;
                    this.SendPropertyChanged("IdUnidadeAtendimento");
                }
            }
        }

        /// <summary>
        /// NOT NULL DateTime; on a new instance it is DateTime.MinValue until set, which
        /// DataRealDeCriacao would then return as the minimum.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataCriacao", DbType="DateTime NOT NULL")]
        public System.DateTime DataCriacao
        {
            get
            {
                return this._DataCriacao;
            }
            set
            {
                if ((this._DataCriacao != value))
                {
                    this.SendPropertyChanging();
                    this._DataCriacao = value;
                    this.SendPropertyChanged("DataCriacao");
                }
            }
        }

        /// <summary>
        /// Creator key, guarded by the Colaborador reference; both PodeEditar and
        /// PodeEfetuarIntegracao depend on it matching the caller.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdColaborador", DbType="Int NOT NULL")]
        public int IdColaborador
        {
            get
            {
                return this._IdColaborador;
            }
            set
            {
                if ((this._IdColaborador != value))
                {
                    // After Colaborador (or ColaboradorCriador) has been touched, the creator must
                    // be changed through that reference.
                    if (this._Colaborador.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdColaborador = value;
                    this.SendPropertyChanged("IdColaborador");
                }
            }
        }

        /// <summary>
        /// Version counter shown by VersaoFormatada; nothing in this class increments it.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_Versao", DbType="Int NOT NULL")]
        public int Versao
        {
            get
            {
                return this._Versao;
            }
            set
            {
                if ((this._Versao != value))
                {
                    this.SendPropertyChanging();
                    this._Versao = value;
                    this.SendPropertyChanged("Versao");
                }
            }
        }

        /// <summary>
        /// Quantity with two decimal places, NOT NULL, so 0 on a new instance.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_QuantidadeUnidadeMedida", DbType="Decimal(18,2) NOT NULL")]
        public decimal QuantidadeUnidadeMedida
        {
            get
            {
                return this._QuantidadeUnidadeMedida;
            }
            set
            {
                if ((this._QuantidadeUnidadeMedida != value))
                {
                    this.SendPropertyChanging();
                    this._QuantidadeUnidadeMedida = value;
                    this.SendPropertyChanged("QuantidadeUnidadeMedida");
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL flag paired with the free-text JustificativaSerasa column.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_TemOcorrenciaSerasa", DbType="Bit NOT NULL")]
        public bool TemOcorrenciaSerasa
        {
            get
            {
                return this._TemOcorrenciaSerasa;
            }
            set
            {
                if ((this._TemOcorrenciaSerasa != value))
                {
                    this.SendPropertyChanging();
                    this._TemOcorrenciaSerasa = value;
                    this.SendPropertyChanged("TemOcorrenciaSerasa");
                }
            }
        }

        /// <summary>
        /// VarChar(MAX) text; the reference comparison below works for strings because string
        /// equality compares contents.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_JustificativaSerasa", DbType="VarChar(MAX)")]
        public string JustificativaSerasa
        {
            get
            {
                return this._JustificativaSerasa;
            }
            set
            {
                if ((this._JustificativaSerasa != value))
                {
                    this.SendPropertyChanging();
                    this._JustificativaSerasa = value;
                    this.SendPropertyChanged("JustificativaSerasa");
                }
            }
        }

        /// <summary>
        /// Nullable DateTime stamps like this one record when the proposal reached a stage; null
        /// means not reached.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataEnviadoAnalisaTecnica", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataEnviadoAnalisaTecnica
        {
            get
            {
                return this._DataEnviadoAnalisaTecnica;
            }
            set
            {
                if ((this._DataEnviadoAnalisaTecnica != value))
                {
                    this.SendPropertyChanging();
                    this._DataEnviadoAnalisaTecnica = value;
                    this.SendPropertyChanged("DataEnviadoAnalisaTecnica");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataEnviadoSureg", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataEnviadoSureg
        {
            get
            {
                return this._DataEnviadoSureg;
            }
            set
            {
                if ((this._DataEnviadoSureg != value))
                {
                    this.SendPropertyChanging();
                    this._DataEnviadoSureg = value;
                    this.SendPropertyChanged("DataEnviadoSureg");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataEnviadoCoordenador", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataEnviadoCoordenador
        {
            get
            {
                return this._DataEnviadoCoordenador;
            }
            set
            {
                if ((this._DataEnviadoCoordenador != value))
                {
                    this.SendPropertyChanging();
                    this._DataEnviadoCoordenador = value;
                    this.SendPropertyChanged("DataEnviadoCoordenador");
                }
            }
        }

        /// <summary>
        /// Nullable DateTime with no association; only stored and returned.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataDeAtualizacaoDoCadastro", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataDeAtualizacaoDoCadastro
        {
            get
            {
                return this._DataDeAtualizacaoDoCadastro;
            }
            set
            {
                if ((this._DataDeAtualizacaoDoCadastro != value))
                {
                    this.SendPropertyChanging();
                    this._DataDeAtualizacaoDoCadastro = value;
                    this.SendPropertyChanged("DataDeAtualizacaoDoCadastro");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataEnviadoCriador", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataEnviadoCriador
        {
            get
            {
                return this._DataEnviadoCriador;
            }
            set
            {
                if ((this._DataEnviadoCriador != value))
                {
                    this.SendPropertyChanging();
                    this._DataEnviadoCriador = value;
                    this.SendPropertyChanged("DataEnviadoCriador");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataEnviadoCelulaDigitacaoOperacaoCadastrada", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataEnviadoCelulaDigitacaoOperacaoCadastrada
        {
            get
            {
                return this._DataEnviadoCelulaDigitacaoOperacaoCadastrada;
            }
            set
            {
                if ((this._DataEnviadoCelulaDigitacaoOperacaoCadastrada != value))
                {
                    this.SendPropertyChanging();
                    this._DataEnviadoCelulaDigitacaoOperacaoCadastrada = value;
                    this.SendPropertyChanged("DataEnviadoCelulaDigitacaoOperacaoCadastrada");
                }
            }
        }

        /// <summary>
        /// Checkout moment; together with IdColaboradorCheckout it is read by the checkout guard's
        /// error text.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataCheckout", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataCheckout
        {
            get
            {
                return this._DataCheckout;
            }
            set
            {
                if ((this._DataCheckout != value))
                {
                    this.SendPropertyChanging();
                    this._DataCheckout = value;
                    this.SendPropertyChanged("DataCheckout");
                }
            }
        }

        /// <summary>
        /// Nullable key of the checkout holder, guarded by the Colaborador1 reference.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdColaboradorCheckout", DbType="Int")]
        public System.Nullable<int> IdColaboradorCheckout
        {
            get
            {
                return this._IdColaboradorCheckout;
            }
            set
            {
                if ((this._IdColaboradorCheckout != value))
                {
                    // Once Colaborador1 or ColaboradorCheckout has been read or assigned, the
                    // holder has to be replaced through that reference.
                    if (this._Colaborador1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdColaboradorCheckout = value;
                    this.SendPropertyChanged("IdColaboradorCheckout");
                }
            }
        }

        /// <summary>
        /// Nullable int without association; stored only.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdNoAnalise", DbType="Int")]
        public System.Nullable<int> IdNoAnalise
        {
            get
            {
                return this._IdNoAnalise;
            }
            set
            {
                if ((this._IdNoAnalise != value))
                {
                    this.SendPropertyChanging();
                    this._IdNoAnalise = value;
                    this.SendPropertyChanged("IdNoAnalise");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_CodigoNoAnalise", DbType="Int")]
        public System.Nullable<int> CodigoNoAnalise
        {
            get
            {
                return this._CodigoNoAnalise;
            }
            set
            {
                if ((this._CodigoNoAnalise != value))
                {
                    this.SendPropertyChanging();
                    this._CodigoNoAnalise = value;
                    this.SendPropertyChanged("CodigoNoAnalise");
                }
            }
        }

        /// <summary>
        /// Setting any date here makes Cancelada true, which blocks checkout, checkin, pending
        /// marks and pending analysis; setting it back to null undoes that.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataCancelado", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataCancelado
        {
            get
            {
                return this._DataCancelado;
            }
            set
            {
                if ((this._DataCancelado != value))
                {
                    this.SendPropertyChanging();
                    this._DataCancelado = value;
                    this.SendPropertyChanged("DataCancelado");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataReprovado", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataReprovado
        {
            get
            {
                return this._DataReprovado;
            }
            set
            {
                if ((this._DataReprovado != value))
                {
                    this.SendPropertyChanging();
                    this._DataReprovado = value;
                    this.SendPropertyChanged("DataReprovado");
                }
            }
        }

        /// <summary>
        /// Printing flag that gates the forwarding rules and DeveTerImprimidoSolicitacao.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_ImprimiuSolicitacao", DbType="Bit NOT NULL")]
        public bool ImprimiuSolicitacao
        {
            get
            {
                return this._ImprimiuSolicitacao;
            }
            set
            {
                if ((this._ImprimiuSolicitacao != value))
                {
                    this.SendPropertyChanging();
                    this._ImprimiuSolicitacao = value;
                    this.SendPropertyChanged("ImprimiuSolicitacao");
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL flag; false on a new instance.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_FluxoNovo", DbType="Bit NOT NULL")]
        public bool FluxoNovo
        {
            get
            {
                return this._FluxoNovo;
            }
            set
            {
                if ((this._FluxoNovo != value))
                {
                    this.SendPropertyChanging();
                    this._FluxoNovo = value;
                    this.SendPropertyChanged("FluxoNovo");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_UtilizouInsumosMelririo", DbType="Bit NOT NULL")]
        public bool UtilizouInsumosMelririo
        {
            get
            {
                return this._UtilizouInsumosMelririo;
            }
            set
            {
                if ((this._UtilizouInsumosMelririo != value))
                {
                    this.SendPropertyChanging();
                    this._UtilizouInsumosMelririo = value;
                    this.SendPropertyChanged("UtilizouInsumosMelririo");
                }
            }
        }

        /// <summary>
        /// Date of the latest status change, exposed again by DataRecebimento.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataDoUltimoStatus", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataDoUltimoStatus
        {
            get
            {
                return this._DataDoUltimoStatus;
            }
            set
            {
                if ((this._DataDoUltimoStatus != value))
                {
                    this.SendPropertyChanging();
                    this._DataDoUltimoStatus = value;
                    this.SendPropertyChanged("DataDoUltimoStatus");
                }
            }
        }

        /// <summary>
        /// VarChar(MAX) text; null and empty are distinct values here.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_Parecer", DbType="VarChar(MAX)")]
        public string Parecer
        {
            get
            {
                return this._Parecer;
            }
            set
            {
                if ((this._Parecer != value))
                {
                    this.SendPropertyChanging();
                    this._Parecer = value;
                    this.SendPropertyChanged("Parecer");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataDeInatividade", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataDeInatividade
        {
            get
            {
                return this._DataDeInatividade;
            }
            set
            {
                if ((this._DataDeInatividade != value))
                {
                    this.SendPropertyChanging();
                    this._DataDeInatividade = value;
                    this.SendPropertyChanged("DataDeInatividade");
                }
            }
        }

        /// <summary>
        /// Nullable int holding a previous status; no method in this class reads it.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_StatusAnterior", DbType="Int")]
        public System.Nullable<int> StatusAnterior
        {
            get
            {
                return this._StatusAnterior;
            }
            set
            {
                if ((this._StatusAnterior != value))
                {
                    this.SendPropertyChanging();
                    this._StatusAnterior = value;
                    this.SendPropertyChanged("StatusAnterior");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataDeEnvioParaAjuste", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataDeEnvioParaAjuste
        {
            get
            {
                return this._DataDeEnvioParaAjuste;
            }
            set
            {
                if ((this._DataDeEnvioParaAjuste != value))
                {
                    this.SendPropertyChanging();
                    this._DataDeEnvioParaAjuste = value;
                    this.SendPropertyChanged("DataDeEnvioParaAjuste");
                }
            }
        }

        /// <summary>
        /// Nullable key of the collaborator who sent for adjustment, guarded by Colaborador2.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdColaboradorQueEnviouParaAjuste", DbType="Int")]
        public System.Nullable<int> IdColaboradorQueEnviouParaAjuste
        {
            get
            {
                return this._IdColaboradorQueEnviouParaAjuste;
            }
            set
            {
                if ((this._IdColaboradorQueEnviouParaAjuste != value))
                {
                    // Change the adjusting collaborator through Colaborador2 once that reference
                    // has a value.
                    if (this._Colaborador2.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdColaboradorQueEnviouParaAjuste = value;
                    this.SendPropertyChanged("IdColaboradorQueEnviouParaAjuste");
                }
            }
        }

        /// <summary>
        /// VarChar(100) text.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_Risco", DbType="VarChar(100)")]
        public string Risco
        {
            get
            {
                return this._Risco;
            }
            set
            {
                if ((this._Risco != value))
                {
                    this.SendPropertyChanging();
                    this._Risco = value;
                    this.SendPropertyChanged("Risco");
                }
            }
        }

        /// <summary>
        /// Self key to the original proposal; nullable because most proposals have no original.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdDaPropostaOriginal", DbType="Int")]
        public System.Nullable<int> IdDaPropostaOriginal
        {
            get
            {
                return this._IdDaPropostaOriginal;
            }
            set
            {
                if ((this._IdDaPropostaOriginal != value))
                {
                    // After Proposta1 has been touched, link to a different original by assigning
                    // Proposta1, which also moves this instance between the Propostas sets.
                    if (this._Proposta1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdDaPropostaOriginal = value;
                    this.SendPropertyChanged("IdDaPropostaOriginal");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_VerifcouPreAprovado", DbType="Bit NOT NULL")]
        public bool VerifcouPreAprovado
        {
            get
            {
                return this._VerifcouPreAprovado;
            }
            set
            {
                if ((this._VerifcouPreAprovado != value))
                {
                    this.SendPropertyChanging();
                    this._VerifcouPreAprovado = value;
                    this.SendPropertyChanged("VerifcouPreAprovado");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_PrazoDoAjuste", DbType="Int")]
        public System.Nullable<int> PrazoDoAjuste
        {
            get
            {
                return this._PrazoDoAjuste;
            }
            set
            {
                if ((this._PrazoDoAjuste != value))
                {
                    this.SendPropertyChanging();
                    this._PrazoDoAjuste = value;
                    this.SendPropertyChanged("PrazoDoAjuste");
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL; see the field note for the rules it switches.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_PularFaseDoTecnico", DbType="Bit NOT NULL")]
        public bool PularFaseDoTecnico
        {
            get
            {
                return this._PularFaseDoTecnico;
            }
            set
            {
                if ((this._PularFaseDoTecnico != value))
                {
                    this.SendPropertyChanging();
                    this._PularFaseDoTecnico = value;
                    this.SendPropertyChanged("PularFaseDoTecnico");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DevolverAutomaticamenteParaAgencia", DbType="Bit NOT NULL")]
        public bool DevolverAutomaticamenteParaAgencia
        {
            get
            {
                return this._DevolverAutomaticamenteParaAgencia;
            }
            set
            {
                if ((this._DevolverAutomaticamenteParaAgencia != value))
                {
                    this.SendPropertyChanging();
                    this._DevolverAutomaticamenteParaAgencia = value;
                    this.SendPropertyChanged("DevolverAutomaticamenteParaAgencia");
                }
            }
        }

        /// <summary>
        /// Nullable Decimal(18,2); null and 0 are different states.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_PorcentagemDaAstec", DbType="Decimal(18,2)")]
        public System.Nullable<decimal> PorcentagemDaAstec
        {
            get
            {
                return this._PorcentagemDaAstec;
            }
            set
            {
                if ((this._PorcentagemDaAstec != value))
                {
                    this.SendPropertyChanging();
                    this._PorcentagemDaAstec = value;
                    this.SendPropertyChanged("PorcentagemDaAstec");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_Juros", DbType="Decimal(18,2) NOT NULL")]
        public decimal Juros
        {
            get
            {
                return this._Juros;
            }
            set
            {
                if ((this._Juros != value))
                {
                    this.SendPropertyChanging();
                    this._Juros = value;
                    this.SendPropertyChanged("Juros");
                }
            }
        }

        /// <summary>
        /// Raw int for the enum property TipoDeSeguroTranquilidadeFinanceiraFinanceira; writing it
        /// directly bypasses the enum.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_SeguroTranquilidadeFinanceira", DbType="Int")]
        public System.Nullable<int> SeguroTranquilidadeFinanceira
        {
            get
            {
                return this._SeguroTranquilidadeFinanceira;
            }
            set
            {
                if ((this._SeguroTranquilidadeFinanceira != value))
                {
                    this.SendPropertyChanging();
                    this._SeguroTranquilidadeFinanceira = value;
                    this.SendPropertyChanged("SeguroTranquilidadeFinanceira");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_TipoDeOrcamento", DbType="Int")]
        public System.Nullable<int> TipoDeOrcamento
        {
            get
            {
                return this._TipoDeOrcamento;
            }
            set
            {
                if ((this._TipoDeOrcamento != value))
                {
                    this.SendPropertyChanging();
                    this._TipoDeOrcamento = value;
                    this.SendPropertyChanged("TipoDeOrcamento");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_PeriodicidadeDasParcelas", DbType="Int")]
        public System.Nullable<int> PeriodicidadeDasParcelas
        {
            get
            {
                return this._PeriodicidadeDasParcelas;
            }
            set
            {
                if ((this._PeriodicidadeDasParcelas != value))
                {
                    this.SendPropertyChanging();
                    this._PeriodicidadeDasParcelas = value;
                    this.SendPropertyChanged("PeriodicidadeDasParcelas");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_TipoDeTaxa", DbType="Int")]
        public System.Nullable<int> TipoDeTaxa
        {
            get
            {
                return this._TipoDeTaxa;
            }
            set
            {
                if ((this._TipoDeTaxa != value))
                {
                    this.SendPropertyChanging();
                    this._TipoDeTaxa = value;
                    this.SendPropertyChanged("TipoDeTaxa");
                }
            }
        }

        /// <summary>
        /// Nullable key of the soil type, guarded by TipoDeSolo.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdTipoDeSolo", DbType="Int")]
        public System.Nullable<int> IdTipoDeSolo
        {
            get
            {
                return this._IdTipoDeSolo;
            }
            set
            {
                if ((this._IdTipoDeSolo != value))
                {
                    if (this._TipoDeSolo.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdTipoDeSolo = value;
                    this.SendPropertyChanged("IdTipoDeSolo");
                }
            }
        }

        /// <summary>
        /// Nullable key of the cultivar type, guarded by TipoDeCultivar.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdTipoDeCultivar", DbType="Int")]
        public System.Nullable<int> IdTipoDeCultivar
        {
            get
            {
                return this._IdTipoDeCultivar;
            }
            set
            {
                if ((this._IdTipoDeCultivar != value))
                {
                    if (this._TipoDeCultivar.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdTipoDeCultivar = value;
                    this.SendPropertyChanged("IdTipoDeCultivar");
                }
            }
        }

        /// <summary>
        /// Nullable key of the management type, guarded by TipoDeManejo.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdTipoDeManejo", DbType="Int")]
        public System.Nullable<int> IdTipoDeManejo
        {
            get
            {
                return this._IdTipoDeManejo;
            }
            set
            {
                if ((this._IdTipoDeManejo != value))
                {
                    if (this._TipoDeManejo.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdTipoDeManejo = value;
                    this.SendPropertyChanged("IdTipoDeManejo");
                }
            }
        }

        /// <summary>
        /// Nullable Bit; three states: null, false, true.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_TemProtec", DbType="Bit")]
        public System.Nullable<bool> TemProtec
        {
            get
            {
                return this._TemProtec;
            }
            set
            {
                if ((this._TemProtec != value))
                {
                    this.SendPropertyChanging();
                    this._TemProtec = value;
                    this.SendPropertyChanged("TemProtec");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_TemSeguroOuProagro", DbType="Bit")]
        public System.Nullable<bool> TemSeguroOuProagro
        {
            get
            {
                return this._TemSeguroOuProagro;
            }
            set
            {
                if ((this._TemSeguroOuProagro != value))
                {
                    this.SendPropertyChanging();
                    this._TemSeguroOuProagro = value;
                    this.SendPropertyChanged("TemSeguroOuProagro");
                }
            }
        }

        /// <summary>
        /// Nullable int count with no range check here.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_NumeroDeParcelasDaOperacao", DbType="Int")]
        public System.Nullable<int> NumeroDeParcelasDaOperacao
        {
            get
            {
                return this._NumeroDeParcelasDaOperacao;
            }
            set
            {
                if ((this._NumeroDeParcelasDaOperacao != value))
                {
                    this.SendPropertyChanging();
                    this._NumeroDeParcelasDaOperacao = value;
                    this.SendPropertyChanged("NumeroDeParcelasDaOperacao");
                }
            }
        }

        /// <summary>
        /// Nullable key of the interest indexer; its reference is IndexadorJuro.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdIndexadorDeJuros", DbType="Int")]
        public System.Nullable<int> IdIndexadorDeJuros
        {
            get
            {
                return this._IdIndexadorDeJuros;
            }
            set
            {
                if ((this._IdIndexadorDeJuros != value))
                {
                    if (this._IndexadorJuro.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdIndexadorDeJuros = value;
                    this.SendPropertyChanged("IdIndexadorDeJuros");
                }
            }
        }

        /// <summary>
        /// The Date column type keeps only the day, so any time of day in this value is not kept
        /// after a save and reload.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataInicialDeColheita", DbType="Date")]
        public System.Nullable<System.DateTime> DataInicialDeColheita
        {
            get
            {
                return this._DataInicialDeColheita;
            }
            set
            {
                if ((this._DataInicialDeColheita != value))
                {
                    this.SendPropertyChanging();
                    this._DataInicialDeColheita = value;
                    this.SendPropertyChanged("DataInicialDeColheita");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataFinalDeColheita", DbType="Date")]
        public System.Nullable<System.DateTime> DataFinalDeColheita
        {
            get
            {
                return this._DataFinalDeColheita;
            }
            set
            {
                if ((this._DataFinalDeColheita != value))
                {
                    this.SendPropertyChanging();
                    this._DataFinalDeColheita = value;
                    this.SendPropertyChanged("DataFinalDeColheita");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataInicialDePlantio", DbType="Date")]
        public System.Nullable<System.DateTime> DataInicialDePlantio
        {
            get
            {
                return this._DataInicialDePlantio;
            }
            set
            {
                if ((this._DataInicialDePlantio != value))
                {
                    this.SendPropertyChanging();
                    this._DataInicialDePlantio = value;
                    this.SendPropertyChanged("DataInicialDePlantio");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_DataFinalDePlantio", DbType="Date")]
        public System.Nullable<System.DateTime> DataFinalDePlantio
        {
            get
            {
                return this._DataFinalDePlantio;
            }
            set
            {
                if ((this._DataFinalDePlantio != value))
                {
                    this.SendPropertyChanging();
                    this._DataFinalDePlantio = value;
                    this.SendPropertyChanged("DataFinalDePlantio");
                }
            }
        }

        /// <summary>
        /// Int NOT NULL, 0 by default.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_Periodo", DbType="Int NOT NULL")]
        public int Periodo
        {
            get
            {
                return this._Periodo;
            }
            set
            {
                if ((this._Periodo != value))
                {
                    this.SendPropertyChanging();
                    this._Periodo = value;
                    this.SendPropertyChanged("Periodo");
                }
            }
        }

        /// <summary>
        /// Nullable key guarded by the TipoDeAdDoSolo reference.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdTipoDeAdDoSolo", DbType="Int")]
        public System.Nullable<int> IdTipoDeAdDoSolo
        {
            get
            {
                return this._IdTipoDeAdDoSolo;
            }
            set
            {
                if ((this._IdTipoDeAdDoSolo != value))
                {
                    if (this._TipoDeAdDoSolo.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdTipoDeAdDoSolo = value;
                    this.SendPropertyChanged("IdTipoDeAdDoSolo");
                }
            }
        }

        /// <summary>
        /// At most three characters fit the VarChar(3) column.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_Composicao", DbType="VarChar(3)")]
        public string Composicao
        {
            get
            {
                return this._Composicao;
            }
            set
            {
                if ((this._Composicao != value))
                {
                    this.SendPropertyChanging();
                    this._Composicao = value;
                    this.SendPropertyChanged("Composicao");
                }
            }
        }

        /// <summary>
        /// Nullable key of Finalidade; CodigoDaFinalidade and NomeDaFinalidade are separate columns
        /// that this key's setter does not update.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_IdFinalidade", DbType="Int")]
        public System.Nullable<int> IdFinalidade
        {
            get
            {
                return this._IdFinalidade;
            }
            set
            {
                if ((this._IdFinalidade != value))
                {
                    if (this._Finalidade.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdFinalidade = value;
                    this.SendPropertyChanged("IdFinalidade");
                }
            }
        }

        /// <summary>
        /// VarChar(4) code stored beside IdFinalidade and filled independently of it.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_CodigoDaFinalidade", DbType="VarChar(4)")]
        public string CodigoDaFinalidade
        {
            get
            {
                return this._CodigoDaFinalidade;
            }
            set
            {
                if ((this._CodigoDaFinalidade != value))
                {
                    this.SendPropertyChanging();
                    this._CodigoDaFinalidade = value;
                    this.SendPropertyChanged("CodigoDaFinalidade");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_NomeDaFinalidade", DbType="VarChar(100)")]
        public string NomeDaFinalidade
        {
            get
            {
                return this._NomeDaFinalidade;
            }
            set
            {
                if ((this._NomeDaFinalidade != value))
                {
                    this.SendPropertyChanging();
                    this._NomeDaFinalidade = value;
                    this.SendPropertyChanged("NomeDaFinalidade");
                }
            }
        }

        /// <summary>
        /// VarChar(30) text.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_NumeroDoProjeto", DbType="VarChar(30)")]
        public string NumeroDoProjeto
        {
            get
            {
                return this._NumeroDoProjeto;
            }
            set
            {
                if ((this._NumeroDoProjeto != value))
                {
                    this.SendPropertyChanging();
                    this._NumeroDoProjeto = value;
                    this.SendPropertyChanged("NumeroDoProjeto");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_NumeroDoCroquiDoGeoCredito", DbType="Int")]
        public System.Nullable<int> NumeroDoCroquiDoGeoCredito
        {
            get
            {
                return this._NumeroDoCroquiDoGeoCredito;
            }
            set
            {
                if ((this._NumeroDoCroquiDoGeoCredito != value))
                {
                    this.SendPropertyChanging();
                    this._NumeroDoCroquiDoGeoCredito = value;
                    this.SendPropertyChanged("NumeroDoCroquiDoGeoCredito");
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL, so false on a new instance.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes", DbType="Bit NOT NULL")]
        public bool RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes
        {
            get
            {
                return this._RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes;
            }
            set
            {
                if ((this._RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes != value))
                {
                    this.SendPropertyChanging();
                    this._RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes = value;
                    this.SendPropertyChanged("RecursoSeraUtilizadoParaFazerManutencaoDeAnimaisExistentes");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage="_SituacaoDoSeguro", DbType="Int")]
        public System.Nullable<int> SituacaoDoSeguro
        {
            get
            {
                return this._SituacaoDoSeguro;
            }
            set
            {
                if ((this._SituacaoDoSeguro != value))
                {
                    this.SendPropertyChanging();
                    this._SituacaoDoSeguro = value;
                    this.SendPropertyChanged("SituacaoDoSeguro");
                }
            }
        }

        /// <summary>
        /// Nullable Decimal(18,2) amount, separate from Valor.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage="_ValorParaFinanciamento", DbType="Decimal(18,2)")]
        public System.Nullable<decimal> ValorParaFinanciamento
        {
            get
            {
                return this._ValorParaFinanciamento;
            }
            set
            {
                if ((this._ValorParaFinanciamento != value))
                {
                    this.SendPropertyChanging();
                    this._ValorParaFinanciamento = value;
                    this.SendPropertyChanged("ValorParaFinanciamento");
                }
            }
        }

        /// <summary>
        /// One-to-one link where the child row carries IdProposta; IsForeignKey=false means this
        /// side holds no key, so the setter updates only the child's back-reference.
        /// </summary>
        [Association(Name="Proposta_AnaliseCelulaDigitacao", Storage="_AnaliseCelulaDigitacao", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public AnaliseCelulaDigitacao AnaliseCelulaDigitacao
        {
            get
            {
                return this._AnaliseCelulaDigitacao.Entity;
            }
            set
            {
                AnaliseCelulaDigitacao previousValue = this._AnaliseCelulaDigitacao.Entity;
                // The second condition lets the first assignment go through even when it equals
                // the current value (for example null on a never-loaded reference), so the
                // reference becomes assigned and will not be lazily loaded later.
                if (((previousValue != value) 
                            || (this._AnaliseCelulaDigitacao.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the old child is told, so if the child's
                        // setter calls back into this property it sees null on both sides of an
                        // assigned reference and returns without looping.
                        this._AnaliseCelulaDigitacao.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._AnaliseCelulaDigitacao.Entity = value;
                    if ((value != null))
                    {
                        // The new child is pointed back at this proposal so both ends agree before
                        // PropertyChanged fires.
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("AnaliseCelulaDigitacao");
                }
            }
        }

        /// <summary>
        /// Same one-to-one pattern for the Sureg analysis row; PossuiAnaliseSureg and many
        /// permission checks test whether it is non-null.
        /// </summary>
        [Association(Name="Proposta_AnaliseSureg", Storage="_AnaliseSureg", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public AnaliseSureg AnaliseSureg
        {
            get
            {
                return this._AnaliseSureg.Entity;
            }
            set
            {
                AnaliseSureg previousValue = this._AnaliseSureg.Entity;
                if (((previousValue != value) 
                            || (this._AnaliseSureg.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._AnaliseSureg.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._AnaliseSureg.Entity = value;
                    if ((value != null))
                    {
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("AnaliseSureg");
                }
            }
        }

        /// <summary>
        /// One-to-one technical analysis; its presence is what PossuiAnaliseTecnica reports and
        /// what several guards require or forbid.
        /// </summary>
        [Association(Name="Proposta_AnaliseTecnica", Storage="_AnaliseTecnica", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public AnaliseTecnica AnaliseTecnica
        {
            get
            {
                return this._AnaliseTecnica.Entity;
            }
            set
            {
                AnaliseTecnica previousValue = this._AnaliseTecnica.Entity;
                if (((previousValue != value) 
                            || (this._AnaliseTecnica.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._AnaliseTecnica.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._AnaliseTecnica.Entity = value;
                    if ((value != null))
                    {
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("AnaliseTecnica");
                }
            }
        }

        /// <summary>
        /// The collection is keyed by the child's IdAnaliseTecnica column matched against this
        /// proposal's Id.
        /// </summary>
        [Association(Name="Proposta_AnaliseTecnicaMatricula", Storage="_AnaliseTecnicaMatriculas", ThisKey="Id", OtherKey="IdAnaliseTecnica")]
        public EntitySet<AnaliseTecnicaMatricula> AnaliseTecnicaMatriculas
        {
            get
            {
                return this._AnaliseTecnicaMatriculas;
            }
            set
            {
                // Assign replaces the set's contents, running detach for removed items and attach
                // for added ones rather than swapping the collection instance.
                this._AnaliseTecnicaMatriculas.Assign(value);
            }
        }

        /// <summary>
        /// Evaluations whose IdProposta equals this Id.
        /// </summary>
        [Association(Name="Proposta_Avaliacao", Storage="_Avaliacaos", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<Avaliacao> Avaliacaos
        {
            get
            {
                return this._Avaliacaos;
            }
            set
            {
                this._Avaliacaos.Assign(value);
            }
        }

        [Association(Name="Proposta_Avalista", Storage="_Avalistas", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<Avalista> Avalistas
        {
            get
            {
                return this._Avalistas;
            }
            set
            {
                this._Avalistas.Assign(value);
            }
        }

        /// <summary>
        /// Payment-capacity row; when null the check in DeveTerCapacidadeDePagamento still calls
        /// the factory with null.
        /// </summary>
        [Association(Name="Proposta_CapacidadeDePagamento", Storage="_CapacidadeDePagamento", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public CapacidadeDePagamento CapacidadeDePagamento
        {
            get
            {
                return this._CapacidadeDePagamento.Entity;
            }
            set
            {
                CapacidadeDePagamento previousValue = this._CapacidadeDePagamento.Entity;
                if (((previousValue != value) 
                            || (this._CapacidadeDePagamento.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._CapacidadeDePagamento.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._CapacidadeDePagamento.Entity = value;
                    if ((value != null))
                    {
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("CapacidadeDePagamento");
                }
            }
        }

        [Association(Name="Proposta_CedulaDoProdutorRural", Storage="_CedulaDoProdutorRural", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public CedulaDoProdutorRural CedulaDoProdutorRural
        {
            get
            {
                return this._CedulaDoProdutorRural.Entity;
            }
            set
            {
                CedulaDoProdutorRural previousValue = this._CedulaDoProdutorRural.Entity;
                if (((previousValue != value) 
                            || (this._CedulaDoProdutorRural.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._CedulaDoProdutorRural.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._CedulaDoProdutorRural.Entity = value;
                    if ((value != null))
                    {
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("CedulaDoProdutorRural");
                }
            }
        }

        /// <summary>
        /// One-to-one extra data row linked by IdProposta.
        /// </summary>
        [Association(Name="Proposta_DadosDaProposta", Storage="_DadosDaProposta", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public DadosDaProposta DadosDaProposta
        {
            get
            {
                return this._DadosDaProposta.Entity;
            }
            set
            {
                DadosDaProposta previousValue = this._DadosDaProposta.Entity;
                if (((previousValue != value) 
                            || (this._DadosDaProposta.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._DadosDaProposta.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._DadosDaProposta.Entity = value;
                    if ((value != null))
                    {
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("DadosDaProposta");
                }
            }
        }

        [Association(Name="Proposta_DebitoDeRateio", Storage="_DebitoDeRateios", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<DebitoDeRateio> DebitoDeRateios
        {
            get
            {
                return this._DebitoDeRateios;
            }
            set
            {
                this._DebitoDeRateios.Assign(value);
            }
        }

        [Association(Name="Proposta_Esforco", Storage="_Esforcos", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<Esforco> Esforcos
        {
            get
            {
                return this._Esforcos;
            }
            set
            {
                this._Esforcos.Assign(value);
            }
        }

        [Association(Name="Proposta_Garantia", Storage="_Garantias", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<Garantia> Garantias
        {
            get
            {
                return this._Garantias;
            }
            set
            {
                this._Garantias.Assign(value);
            }
        }

        [Association(Name="Proposta_Historico", Storage="_Historicos", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<Historico> Historicos
        {
            get
            {
                return this._Historicos;
            }
            set
            {
                this._Historicos.Assign(value);
            }
        }

        [Association(Name="Proposta_HistoricoCapacidadeDePagamento", Storage="_HistoricoCapacidadeDePagamentos", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<HistoricoCapacidadeDePagamento> HistoricoCapacidadeDePagamentos
        {
            get
            {
                return this._HistoricoCapacidadeDePagamentos;
            }
            set
            {
                this._HistoricoCapacidadeDePagamentos.Assign(value);
            }
        }

        /// <summary>
        /// History rows whose creation dates DataRealDeCriacao compares with this row's own.
        /// </summary>
        [Association(Name="Proposta_HistoricoProposta", Storage="_HistoricoPropostas", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<HistoricoProposta> HistoricoPropostas
        {
            get
            {
                return this._HistoricoPropostas;
            }
            set
            {
                this._HistoricoPropostas.Assign(value);
            }
        }

        /// <summary>
        /// One-to-one Kit row; assigning a different Kit detaches the previous one by setting its
        /// Proposta to null.
        /// </summary>
        [Association(Name="Proposta_Kit", Storage="_Kit", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public Kit Kit
        {
            get
            {
                return this._Kit.Entity;
            }
            set
            {
                Kit previousValue = this._Kit.Entity;
                if (((previousValue != value) 
                            || (this._Kit.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Kit.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._Kit.Entity = value;
                    if ((value != null))
                    {
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("Kit");
                }
            }
        }

        [Association(Name="Proposta_OfertaPronta", Storage="_OfertaProntas", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<OfertaPronta> OfertaProntas
        {
            get
            {
                return this._OfertaProntas;
            }
            set
            {
                this._OfertaProntas.Assign(value);
            }
        }

        [Association(Name="Proposta_ParecerDoAnexoDoDossie", Storage="_ParecerDoAnexoDoDossies", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<ParecerDoAnexoDoDossie> ParecerDoAnexoDoDossies
        {
            get
            {
                return this._ParecerDoAnexoDoDossies;
            }
            set
            {
                this._ParecerDoAnexoDoDossies.Assign(value);
            }
        }

        /// <summary>
        /// Pending-attachment rows used by TemAnexoPendente, TemAnexoNaoAnalisado and
        /// PendenciaParaAnexo.
        /// </summary>
        [Association(Name="Proposta_PendenciaAnexo", Storage="_PendenciaAnexos", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<PendenciaAnexo> PendenciaAnexos
        {
            get
            {
                return this._PendenciaAnexos;
            }
            set
            {
                this._PendenciaAnexos.Assign(value);
            }
        }

        /// <summary>
        /// Required attachments requested later; rows with no DataAnexado make
        /// PodeEncaminharParaAguardandoRegularizacao true.
        /// </summary>
        [Association(Name="Proposta_PendenciaDeAnexoNecessario", Storage="_PendenciaDeAnexoNecessarios", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<PendenciaDeAnexoNecessario> PendenciaDeAnexoNecessarios
        {
            get
            {
                return this._PendenciaDeAnexoNecessarios;
            }
            set
            {
                this._PendenciaDeAnexoNecessarios.Assign(value);
            }
        }

        /// <summary>
        /// One-to-one pre-approval row.
        /// </summary>
        [Association(Name="Proposta_PreAprovado", Storage="_PreAprovado", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public PreAprovado PreAprovado
        {
            get
            {
                return this._PreAprovado.Entity;
            }
            set
            {
                PreAprovado previousValue = this._PreAprovado.Entity;
                if (((previousValue != value) 
                            || (this._PreAprovado.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._PreAprovado.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._PreAprovado.Entity = value;
                    if ((value != null))
                    {
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("PreAprovado");
                }
            }
        }

        [Association(Name="Proposta_PreFormalisticaBnde", Storage="_PreFormalisticaBnde", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public PreFormalisticaBnde PreFormalisticaBnde
        {
            get
            {
                return this._PreFormalisticaBnde.Entity;
            }
            set
            {
                PreFormalisticaBnde previousValue = this._PreFormalisticaBnde.Entity;
                if (((previousValue != value) 
                            || (this._PreFormalisticaBnde.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._PreFormalisticaBnde.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._PreFormalisticaBnde.Entity = value;
                    if ((value != null))
                    {
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("PreFormalisticaBnde");
                }
            }
        }

        /// <summary>
        /// Shopkeeper pre-proposals; their attachments and required attachments are merged into
        /// Anexos and AnexosNecessariosParaAnalise.
        /// </summary>
        [Association(Name="Proposta_PrePropostaDoLojista", Storage="_PrePropostaDoLojistas", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<PrePropostaDoLojista> PrePropostaDoLojistas
        {
            get
            {
                return this._PrePropostaDoLojistas;
            }
            set
            {
                this._PrePropostaDoLojistas.Assign(value);
            }
        }

        [Association(Name="Proposta_Proagro", Storage="_Proagro", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public Proagro Proagro
        {
            get
            {
                return this._Proagro.Entity;
            }
            set
            {
                Proagro previousValue = this._Proagro.Entity;
                if (((previousValue != value) 
                            || (this._Proagro.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Proagro.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._Proagro.Entity = value;
                    if ((value != null))
                    {
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("Proagro");
                }
            }
        }

        [Association(Name="Proposta_Produtividade", Storage="_Produtividades", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<Produtividade> Produtividades
        {
            get
            {
                return this._Produtividades;
            }
            set
            {
                this._Produtividades.Assign(value);
            }
        }

        /// <summary>
        /// Shares the association name with Proposta1: this is the many side, holding proposals
        /// whose IdDaPropostaOriginal is this Id.
        /// </summary>
        [Association(Name="Proposta_Proposta", Storage="_Propostas", ThisKey="Id", OtherKey="IdDaPropostaOriginal")]
        public EntitySet<Proposta> Propostas
        {
            get
            {
                return this._Propostas;
            }
            set
            {
                this._Propostas.Assign(value);
            }
        }

        /// <summary>
        /// Attachments linked directly to this proposal; the base set for Anexos and
        /// AnexosNecessarios.
        /// </summary>
        [Association(Name="Proposta_PropostaAnexo", Storage="_PropostaAnexos", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<PropostaAnexo> PropostaAnexos
        {
            get
            {
                return this._PropostaAnexos;
            }
            set
            {
                this._PropostaAnexos.Assign(value);
            }
        }

        [Association(Name="Proposta_PropostaApontamento", Storage="_PropostaApontamentos", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<PropostaApontamento> PropostaApontamentos
        {
            get
            {
                return this._PropostaApontamentos;
            }
            set
            {
                this._PropostaApontamentos.Assign(value);
            }
        }

        [Association(Name="Proposta_RenovacaoSimplificada", Storage="_RenovacaoSimplificadas", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<RenovacaoSimplificada> RenovacaoSimplificadas
        {
            get
            {
                return this._RenovacaoSimplificadas;
            }
            set
            {
                this._RenovacaoSimplificadas.Assign(value);
            }
        }

        /// <summary>
        /// Resellers linked to the proposal; StatusPropostaDescricao reads the first one to word a
        /// cancellation.
        /// </summary>
        [Association(Name="Proposta_Revenda", Storage="_Revendas", ThisKey="Id", OtherKey="IdProposta")]
        public EntitySet<Revenda> Revendas
        {
            get
            {
                return this._Revendas;
            }
            set
            {
                this._Revendas.Assign(value);
            }
        }

        [Association(Name="Proposta_SeguroProagro", Storage="_SeguroProagro", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public SeguroProagro SeguroProagro
        {
            get
            {
                return this._SeguroProagro.Entity;
            }
            set
            {
                SeguroProagro previousValue = this._SeguroProagro.Entity;
                if (((previousValue != value) 
                            || (this._SeguroProagro.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._SeguroProagro.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._SeguroProagro.Entity = value;
                    if ((value != null))
                    {
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("SeguroProagro");
                }
            }
        }

        [Association(Name="Proposta_TermoDeQuitacao", Storage="_TermoDeQuitacao", ThisKey="Id", OtherKey="IdProposta", IsUnique=true, IsForeignKey=false)]
        public TermoDeQuitacao TermoDeQuitacao
        {
            get
            {
                return this._TermoDeQuitacao.Entity;
            }
            set
            {
                TermoDeQuitacao previousValue = this._TermoDeQuitacao.Entity;
                if (((previousValue != value) 
                            || (this._TermoDeQuitacao.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TermoDeQuitacao.Entity = null;
                        previousValue.Proposta = null;
                    }
                    this._TermoDeQuitacao.Entity = value;
                    if ((value != null))
                    {
                        value.Proposta = this;
                    }
                    this.SendPropertyChanged("TermoDeQuitacao");
                }
            }
        }

        /// <summary>
        /// Parent side of a one-to-many link: this row holds the IdAssociado key, so the setter
        /// moves this proposal between the parents' Propostas sets and rewrites the key.
        /// </summary>
        [Association(Name="Associado_Proposta", Storage="_Associado", ThisKey="IdAssociado", OtherKey="Id", IsForeignKey=true)]
        public Associado Associado
        {
            get
            {
                return this._Associado.Entity;
            }
            set
            {
                Associado previousValue = this._Associado.Entity;
                if (((previousValue != value) 
                            || (this._Associado.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Associado.Entity = null;
                        // Removing from the old parent's set happens after the reference is
                        // cleared so that the remove callback finds nothing left to undo here.
                        previousValue.Propostas.Remove(this);
                    }
                    this._Associado.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        // The key is copied from the new parent, e.g. assigning an Associado with
                        // Id 42 sets IdAssociado to 42 without going through the guarded
                        // IdAssociado setter.
                        this._IdAssociado = value.Id;
                    }
                    else
                    {
                        // With no parent the non-nullable key falls back to 0, so Associado = null
                        // on a proposal with IdAssociado 42 leaves IdAssociado 0.
                        this._IdAssociado = default(int);
                    }
                    this.SendPropertyChanged("Associado");
                }
            }
        }

        /// <summary>
        /// Creator link: ThisKey IdColaborador is matched against Colaborador.IdUsuario and this
        /// proposal is kept in that collaborator's Propostas set.
        /// </summary>
        [Association(Name="Colaborador_Proposta", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
        public Colaborador Colaborador
        {
            get
            {
                return this._Colaborador.Entity;
            }
            set
            {
                Colaborador previousValue = this._Colaborador.Entity;
                if (((previousValue != value) 
                            || (this._Colaborador.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Colaborador.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._Colaborador.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdColaborador = value.IdUsuario;
                    }
                    else
                    {
                        this._IdColaborador = default(int);
                    }
                    this.SendPropertyChanged("Colaborador");
                }
            }
        }

        /// <summary>
        /// Checkout holder link kept in the collaborator's Propostas1 set; null clears
        /// IdColaboradorCheckout to null rather than 0.
        /// </summary>
        [Association(Name="Colaborador_Proposta1", Storage="_Colaborador1", ThisKey="IdColaboradorCheckout", OtherKey="IdUsuario", IsForeignKey=true)]
        public Colaborador Colaborador1
        {
            get
            {
                return this._Colaborador1.Entity;
            }
            set
            {
                Colaborador previousValue = this._Colaborador1.Entity;
                if (((previousValue != value) 
                            || (this._Colaborador1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Colaborador1.Entity = null;
                        previousValue.Propostas1.Remove(this);
                    }
                    this._Colaborador1.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas1.Add(this);
                        this._IdColaboradorCheckout = value.IdUsuario;
                    }
                    else
                    {
                        this._IdColaboradorCheckout = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Colaborador1");
                }
            }
        }

        /// <summary>
        /// Adjustment sender link kept in the collaborator's Propostas2 set.
        /// </summary>
        [Association(Name="Colaborador_Proposta2", Storage="_Colaborador2", ThisKey="IdColaboradorQueEnviouParaAjuste", OtherKey="IdUsuario", IsForeignKey=true)]
        public Colaborador Colaborador2
        {
            get
            {
                return this._Colaborador2.Entity;
            }
            set
            {
                Colaborador previousValue = this._Colaborador2.Entity;
                if (((previousValue != value) 
                            || (this._Colaborador2.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Colaborador2.Entity = null;
                        previousValue.Propostas2.Remove(this);
                    }
                    this._Colaborador2.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas2.Add(this);
                        this._IdColaboradorQueEnviouParaAjuste = value.IdUsuario;
                    }
                    else
                    {
                        this._IdColaboradorQueEnviouParaAjuste = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Colaborador2");
                }
            }
        }

        /// <summary>
        /// Finalidade link; assigning it rewrites IdFinalidade but not CodigoDaFinalidade or
        /// NomeDaFinalidade.
        /// </summary>
        [Association(Name="Finalidade_Proposta", Storage="_Finalidade", ThisKey="IdFinalidade", OtherKey="Id", IsForeignKey=true)]
        public Finalidade Finalidade
        {
            get
            {
                return this._Finalidade.Entity;
            }
            set
            {
                Finalidade previousValue = this._Finalidade.Entity;
                if (((previousValue != value) 
                            || (this._Finalidade.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Finalidade.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._Finalidade.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdFinalidade = value.Id;
                    }
                    else
                    {
                        this._IdFinalidade = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Finalidade");
                }
            }
        }

        /// <summary>
        /// Parent side of the self association: assigning an original proposal adds this instance
        /// to that proposal's Propostas and copies its Id into IdDaPropostaOriginal.
        /// </summary>
        [Association(Name="Proposta_Proposta", Storage="_Proposta1", ThisKey="IdDaPropostaOriginal", OtherKey="Id", IsForeignKey=true)]
        public Proposta Proposta1
        {
            get
            {
                return this._Proposta1.Entity;
            }
            set
            {
                Proposta previousValue = this._Proposta1.Entity;
                if (((previousValue != value) 
                            || (this._Proposta1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Proposta1.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._Proposta1.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        // For a new original that has not been inserted yet its Id is still 0, so
                        // the copied key is 0 until the insert assigns a real identity.
                        this._IdDaPropostaOriginal = value.Id;
                    }
                    else
                    {
                        this._IdDaPropostaOriginal = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Proposta1");
                }
            }
        }

        /// <summary>
        /// Interest indexer link, keyed by IdIndexadorDeJuros.
        /// </summary>
        [Association(Name="IndexadorJuro_Proposta", Storage="_IndexadorJuro", ThisKey="IdIndexadorDeJuros", OtherKey="Id", IsForeignKey=true)]
        public IndexadorJuro IndexadorJuro
        {
            get
            {
                return this._IndexadorJuro.Entity;
            }
            set
            {
                IndexadorJuro previousValue = this._IndexadorJuro.Entity;
                if (((previousValue != value) 
                            || (this._IndexadorJuro.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._IndexadorJuro.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._IndexadorJuro.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdIndexadorDeJuros = value.Id;
                    }
                    else
                    {
                        this._IdIndexadorDeJuros = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("IndexadorJuro");
                }
            }
        }

        /// <summary>
        /// Technician link matched on IdUsuario; several rules test this reference for null to
        /// decide whether a technician is assigned.
        /// </summary>
        [Association(Name="TecnicoAgronomo_Proposta", Storage="_TecnicoAgronomo", ThisKey="IdTecnicoAgronomo", OtherKey="IdUsuario", IsForeignKey=true)]
        public TecnicoAgronomo TecnicoAgronomo
        {
            get
            {
                return this._TecnicoAgronomo.Entity;
            }
            set
            {
                TecnicoAgronomo previousValue = this._TecnicoAgronomo.Entity;
                if (((previousValue != value) 
                            || (this._TecnicoAgronomo.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TecnicoAgronomo.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._TecnicoAgronomo.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdTecnicoAgronomo = value.IdUsuario;
                    }
                    else
                    {
                        this._IdTecnicoAgronomo = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TecnicoAgronomo");
                }
            }
        }

        [Association(Name="TipoDeAdDoSolo_Proposta", Storage="_TipoDeAdDoSolo", ThisKey="IdTipoDeAdDoSolo", OtherKey="Id", IsForeignKey=true)]
        public TipoDeAdDoSolo TipoDeAdDoSolo
        {
            get
            {
                return this._TipoDeAdDoSolo.Entity;
            }
            set
            {
                TipoDeAdDoSolo previousValue = this._TipoDeAdDoSolo.Entity;
                if (((previousValue != value) 
                            || (this._TipoDeAdDoSolo.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TipoDeAdDoSolo.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._TipoDeAdDoSolo.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdTipoDeAdDoSolo = value.Id;
                    }
                    else
                    {
                        this._IdTipoDeAdDoSolo = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TipoDeAdDoSolo");
                }
            }
        }

        [Association(Name="TipoDeCultivar_Proposta", Storage="_TipoDeCultivar", ThisKey="IdTipoDeCultivar", OtherKey="Id", IsForeignKey=true)]
        public TipoDeCultivar TipoDeCultivar
        {
            get
            {
                return this._TipoDeCultivar.Entity;
            }
            set
            {
                TipoDeCultivar previousValue = this._TipoDeCultivar.Entity;
                if (((previousValue != value) 
                            || (this._TipoDeCultivar.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TipoDeCultivar.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._TipoDeCultivar.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdTipoDeCultivar = value.Id;
                    }
                    else
                    {
                        this._IdTipoDeCultivar = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TipoDeCultivar");
                }
            }
        }

        [Association(Name="TipoDeManejo_Proposta", Storage="_TipoDeManejo", ThisKey="IdTipoDeManejo", OtherKey="Id", IsForeignKey=true)]
        public TipoDeManejo TipoDeManejo
        {
            get
            {
                return this._TipoDeManejo.Entity;
            }
            set
            {
                TipoDeManejo previousValue = this._TipoDeManejo.Entity;
                if (((previousValue != value) 
                            || (this._TipoDeManejo.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TipoDeManejo.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._TipoDeManejo.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdTipoDeManejo = value.Id;
                    }
                    else
                    {
                        this._IdTipoDeManejo = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TipoDeManejo");
                }
            }
        }

        [Association(Name="TipoDeSolo_Proposta", Storage="_TipoDeSolo", ThisKey="IdTipoDeSolo", OtherKey="Id", IsForeignKey=true)]
        public TipoDeSolo TipoDeSolo
        {
            get
            {
                return this._TipoDeSolo.Entity;
            }
            set
            {
                TipoDeSolo previousValue = this._TipoDeSolo.Entity;
                if (((previousValue != value) 
                            || (this._TipoDeSolo.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TipoDeSolo.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._TipoDeSolo.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdTipoDeSolo = value.Id;
                    }
                    else
                    {
                        this._IdTipoDeSolo = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TipoDeSolo");
                }
            }
        }

        /// <summary>
        /// Loan-type link with a non-nullable key, so removing it sets IdTipoEmprestimo to 0.
        /// </summary>
        [Association(Name="TipoEmprestimo_Proposta", Storage="_TipoEmprestimo", ThisKey="IdTipoEmprestimo", OtherKey="Id", IsForeignKey=true)]
        public TipoEmprestimo TipoEmprestimo
        {
            get
            {
                return this._TipoEmprestimo.Entity;
            }
            set
            {
                TipoEmprestimo previousValue = this._TipoEmprestimo.Entity;
                if (((previousValue != value) 
                            || (this._TipoEmprestimo.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TipoEmprestimo.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._TipoEmprestimo.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdTipoEmprestimo = value.Id;
                    }
                    else
                    {
                        this._IdTipoEmprestimo = default(int);
                    }
                    this.SendPropertyChanged("TipoEmprestimo");
                }
            }
        }

        [Association(Name="TipoSubcultura_Proposta", Storage="_TipoSubcultura", ThisKey="IdTipoSubcultura", OtherKey="Id", IsForeignKey=true)]
        public TipoSubcultura TipoSubcultura
        {
            get
            {
                return this._TipoSubcultura.Entity;
            }
            set
            {
                TipoSubcultura previousValue = this._TipoSubcultura.Entity;
                if (((previousValue != value) 
                            || (this._TipoSubcultura.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TipoSubcultura.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._TipoSubcultura.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdTipoSubcultura = value.Id;
                    }
                    else
                    {
                        this._IdTipoSubcultura = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TipoSubcultura");
                }
            }
        }

        [Association(Name="TipoCultura_Proposta", Storage="_TipoCultura", ThisKey="IdTipoDeCultura", OtherKey="Id", IsForeignKey=true)]
        public TipoCultura TipoCultura
        {
            get
            {
                return this._TipoCultura.Entity;
            }
            set
            {
                TipoCultura previousValue = this._TipoCultura.Entity;
                if (((previousValue != value) 
                            || (this._TipoCultura.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TipoCultura.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._TipoCultura.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdTipoDeCultura = value.Id;
                    }
                    else
                    {
                        this._IdTipoDeCultura = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("TipoCultura");
                }
            }
        }

        /// <summary>
        /// Service-unit link with a non-nullable key, so removing it sets IdUnidadeAtendimento to
        /// 0.
        /// </summary>
        [Association(Name="UnidadeAtendimento_Proposta", Storage="_UnidadeAtendimento", ThisKey="IdUnidadeAtendimento", OtherKey="Id", IsForeignKey=true)]
        public UnidadeAtendimento UnidadeAtendimento
        {
            get
            {
                return this._UnidadeAtendimento.Entity;
            }
            set
            {
                UnidadeAtendimento previousValue = this._UnidadeAtendimento.Entity;
                if (((previousValue != value) 
                            || (this._UnidadeAtendimento.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._UnidadeAtendimento.Entity = null;
                        previousValue.Propostas.Remove(this);
                    }
                    this._UnidadeAtendimento.Entity = value;
                    if ((value != null))
                    {
                        value.Propostas.Add(this);
                        this._IdUnidadeAtendimento = value.Id;
                    }
                    else
                    {
                        this._IdUnidadeAtendimento = default(int);
                    }
                    this.SendPropertyChanged("UnidadeAtendimento");
                }
            }
        }

        /// <summary>
        /// Raised before every tracked change, always with the shared empty-name arguments.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after each tracked change with the property's name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual so a subclass can add behaviour; it does nothing when no one is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new args object is built per call because, unlike the changing event, this one carries
        /// the property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when an item is added to AnaliseTecnicaMatriculas; raising PropertyChanging first
        /// lets the tracker record this proposal before the link changes.
        /// </summary>
        private void attach_AnaliseTecnicaMatriculas(AnaliseTecnicaMatricula entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        /// <summary>
        /// Runs when an item is removed from the set; clearing the item's Proposta breaks its side
        /// of the link.
        /// </summary>
        private void detach_AnaliseTecnicaMatriculas(AnaliseTecnicaMatricula entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_Avaliacaos(Avaliacao entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_Avaliacaos(Avaliacao entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_Avalistas(Avalista entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_Avalistas(Avalista entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_DebitoDeRateios(DebitoDeRateio entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_DebitoDeRateios(DebitoDeRateio entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_Esforcos(Esforco entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_Esforcos(Esforco entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_Garantias(Garantia entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_Garantias(Garantia entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_Historicos(Historico entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_Historicos(Historico entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_HistoricoCapacidadeDePagamentos(HistoricoCapacidadeDePagamento entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_HistoricoCapacidadeDePagamentos(HistoricoCapacidadeDePagamento entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_HistoricoPropostas(HistoricoProposta entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_HistoricoPropostas(HistoricoProposta entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_OfertaProntas(OfertaPronta entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_OfertaProntas(OfertaPronta entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_ParecerDoAnexoDoDossies(ParecerDoAnexoDoDossie entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_ParecerDoAnexoDoDossies(ParecerDoAnexoDoDossie entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_PendenciaAnexos(PendenciaAnexo entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_PendenciaAnexos(PendenciaAnexo entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_PendenciaDeAnexoNecessarios(PendenciaDeAnexoNecessario entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_PendenciaDeAnexoNecessarios(PendenciaDeAnexoNecessario entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_PrePropostaDoLojistas(PrePropostaDoLojista entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_PrePropostaDoLojistas(PrePropostaDoLojista entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_Produtividades(Produtividade entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_Produtividades(Produtividade entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        /// <summary>
        /// Self collection callback: the derived proposal's Proposta1 is pointed at this instance,
        /// which in turn sets its IdDaPropostaOriginal.
        /// </summary>
        private void attach_Propostas(Proposta entity)
        {
            this.SendPropertyChanging();
            entity.Proposta1 = this;
        }

        /// <summary>
        /// Removing a derived proposal clears its Proposta1, which sets its IdDaPropostaOriginal
        /// back to null.
        /// </summary>
        private void detach_Propostas(Proposta entity)
        {
            this.SendPropertyChanging();
            entity.Proposta1 = null;
        }

        private void attach_PropostaAnexos(PropostaAnexo entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_PropostaAnexos(PropostaAnexo entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_PropostaApontamentos(PropostaApontamento entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_PropostaApontamentos(PropostaApontamento entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_RenovacaoSimplificadas(RenovacaoSimplificada entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_RenovacaoSimplificadas(RenovacaoSimplificada entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        private void attach_Revendas(Revenda entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = this;
        }

        private void detach_Revendas(Revenda entity)
        {
            this.SendPropertyChanging();
            entity.Proposta = null;
        }

        /// <summary>
        /// Nao resolve o problema em todas as situações, por exemplo, sobre o erro: Conflito de EntitySet com o IdTipoEmprestimo
        /// </summary>
        public void ForcarAlteracaoTipoEmprestimo(int idTipoEmprestimo)
        {
            // Resetting the reference to its default makes it neither loaded nor assigned, so the
            // next lines and later key setters no longer hit the foreign-key guard.
            _TipoEmprestimo = default(EntityRef<TipoEmprestimo>);
            // The key is written straight to the field, so no PropertyChanging or PropertyChanged
            // is raised for this change.
            _IdTipoEmprestimo = idTipoEmprestimo;
        }

        /// <summary>
        /// Alias for the creator association; reading or writing it goes through the Colaborador
        /// property with all its bookkeeping.
        /// </summary>
        public Colaborador ColaboradorCriador
        {
            get { return this.Colaborador; }
            set { this.Colaborador = value; }
        }

        /// <summary>
        /// Alias for the checkout association Colaborador1; assigning it also rewrites
        /// IdColaboradorCheckout.
        /// </summary>
        public Colaborador ColaboradorCheckout
        {
            get { return this.Colaborador1; }
            set { this.Colaborador1 = value; }
        }

        /// <summary>
        /// A proposal counts as new while its identity is still 0, which holds until the insert is
        /// submitted.
        /// </summary>
        public bool ENova()
        {
            return this.Id == 0;
        }


        /// <summary>
        /// False when no PreAprovado row is linked, even if other data exists.
        /// </summary>
        public bool EPreAprovado()
        {
            return this.PreAprovado != null && this.PreAprovado.Aprovado;
        }

        /// <summary>
        /// Directed when any reseller is linked or the loan type has one of three flags; with no
        /// resellers it reads TipoEmprestimo, so that reference must resolve.
        /// </summary>
        public bool Direcionada()
        {
            return this.Revendas.Any() || TipoEmprestimo.BndesPessoaJuridica || TipoEmprestimo.Bndes || TipoEmprestimo.RenovacaoSimplificada;
        }

        /// <summary>
        /// Earliest of this row's creation date and every history row's creation date; the list
        /// always starts with DataCriacao, so Min never sees an empty list.
        /// </summary>
        public DateTime DataRealDeCriacao()
        {
            var datas = new List<DateTime> { DataCriacao };
            // Example: DataCriacao 10 March with history rows created 2 March and 5 March gives 2
            // March.
            datas.AddRange(HistoricoPropostas.Select(q => q.DataCriacao));
            return datas.Min();
        }

        /// <summary>
        /// Builds "Id.version.version" from the proposal, technical analysis and Sureg analysis
        /// versions, keeping only positive ones.
        /// </summary>
        public string VersaoFormatada()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(Id);
            // Missing analyses get 0 through the fallback argument, and the Where below drops
            // zeros; e.g. Id 125, Versao 2, no technical analysis, Sureg Versao 3 gives "125.2.3".
            var versoes = new[]
                {
                    Versao, AnaliseTecnica.IfNotNull(v => v.Versao, 0), AnaliseSureg.IfNotNull(v => v.Versao, 0)
                }.Where(v => v > 0);

            // Order of the dots is fixed: proposal version, then technical, then Sureg; with every
            // version 0 the result is just the Id, such as "125".
            foreach (int versao in versoes)
            {
                stringBuilder.AppendFormat(".{0}", versao);
            }

            return stringBuilder.ToString();
        }

        public DateTime? DataRecebimento()
        {
            return this.DataDoUltimoStatus;
        }

        /// <summary>
        /// Null in the raw column maps to the enum member whose value is 0; setting the enum stores
        /// its int value.
        /// </summary>
        public SeguroTranquilidadeFinanceira TipoDeSeguroTranquilidadeFinanceiraFinanceira
        {
            get { return (SeguroTranquilidadeFinanceira) this.SeguroTranquilidadeFinanceira.GetValueOrDefault(); }
            set { this.SeguroTranquilidadeFinanceira = (int) value; }
        }

        /// <summary>
        /// Editing needs both an editable status on a saved proposal and the caller being the
        /// creator.
        /// </summary>
        public bool PodeEditar(Colaborador colaborador)
        {
            return EstaEmEdicao() && ECriadorDaProposta(colaborador);
        }
        /// <summary>
        /// Deleting also needs a saved proposal with no technical analysis; since PodeEditar
        /// already excludes new ones via EstaEmEdicao, the ENova check repeats that condition.
        /// </summary>
        public bool PodeExcluir(Colaborador colaborador)
        {
            return PodeEditar(colaborador) && !ENova() && !PossuiAnaliseTecnica();
        }
        /// <summary>
        /// Proposals with resellers can never be cancelled here; otherwise the creator may cancel
        /// only after a technical analysis exists and while the proposal is in edition, waiting for
        /// a registration update, waiting to go to credit analysis, or waiting for the operation to
        /// be registered.
        /// </summary>
        public bool PodeCancelar(Colaborador colaborador)
        {
            if (Revendas.Any()) return false;
            return ECriadorDaProposta(colaborador) && PossuiAnaliseTecnica() && (EstaEmEdicao() || PropostaDigitacaoHelper.EstaAguardandoAtualizacaoCadastro(this) || EstaAguardandoEnvioParaAnaliseDeCredito() || PropostaDigitacaoHelper.EstaAguardandoCadastroDaOperacao(this));
        }
        /// <summary>
        /// Printing follows the edit rule on a saved proposal.
        /// </summary>
        public bool PodeImprimir(Colaborador colaborador)
        {
            return !ENova() && PodeEditar(colaborador);
        }
        /// <summary>
        /// Private overload for the path where Sureg returned the proposal for edition;
        /// DeveTerSidoDevolvidaPelaSuregParaEdicao uses it.
        /// </summary>
        private bool PodeEncaminharParaSureg(Colaborador colaborador)
        {
            return PodeEditar(colaborador) && Status == (int)StatusDaProposta.EdicaoDevolvidoPelaSureg;
        }
        /// <summary>
        /// Technical analysis needs editing rights, a printed request, a linked technician and the
        /// skip flag off; all four must hold.
        /// </summary>
        public bool PodeEncaminharParaAnaliseTecnica(Colaborador colaborador)
        {
            bool possuiTecnicoAssociado = this.TecnicoAgronomo != null;

            return (PodeEditar(colaborador) && ImprimiuSolicitacao) && possuiTecnicoAssociado && !PularFaseDoTecnico;
        }
        /// <summary>
        /// Edit state means a saved proposal whose status belongs to the Edicao group of
        /// StatusDaPropostaAgrupado.
        /// </summary>
        public bool EstaEmEdicao()
        {
            return !ENova() && StatusDaPropostaAgrupado.Edicao.Contains((StatusDaProposta)Status);
        }
        /// <summary>
        /// With deve left false this is a plain test; with deve true a mismatch throws
        /// ExpectedException, so callers can use it as a guard.
        /// </summary>
        public bool ECriadorDaProposta(Colaborador colaborador, bool deve = false)
        {
            var eh = colaborador.IdUsuario == IdColaborador;
            if (deve && !eh) throw new ExpectedException("Você não é o criador desta proposta!");
            return eh;
        }

        /// <summary>
        /// Version for a user rather than a collaborator: blocked while already in Sureg analysis
        /// or before printing; otherwise a collaborator with the proposal in edition may send it
        /// when no technician is linked or the technician phase is skipped, or else once a
        /// technical analysis exists.
        /// </summary>
        public bool PodeEncaminharParaSureg(Usuario usuario)
        {
            var ehColaborador = UsuarioHelper.EColaborador(usuario);
            var emEdicao = EstaEmEdicao();
            var emAnaliseSureg = EstaEmAnaliseSureg();
            bool possuiTecnicoAssociado = this.TecnicoAgronomo != null;

            if (emAnaliseSureg) return false;
            if (!ImprimiuSolicitacao) return false;

            if (ehColaborador && emEdicao)
            {
                // Example: collaborator, in edition, printed, technician linked but
                // PularFaseDoTecnico true returns true here without needing a technical analysis.
                if (!possuiTecnicoAssociado || PularFaseDoTecnico) return true;
            }
            // Reached with a linked technician and the phase not skipped, so the technical
            // analysis must already exist.
            return ehColaborador && emEdicao && PossuiAnaliseTecnica();
        }

        /// <summary>
        /// Only the technician named on the proposal, and only while the status is in the technical
        /// analysis group.
        /// </summary>
        public bool PodeEfetuarAnaliseTecnica(TecnicoAgronomo tecnico)
        {
            return EstaEmAnaliseTecnica() && ETecnicoDaProposta(tecnico);
        }

        public bool PossuiAnaliseTecnica()
        {
            return AnaliseTecnica != null;
        }

        /// <summary>
        /// Membership in the AnaliseTecnica status group; deve true turns a miss into
        /// ExpectedException.
        /// </summary>
        public bool EstaEmAnaliseTecnica(bool deve = false)
        {
            bool eh = StatusDaPropostaAgrupado.AnaliseTecnica.Contains((StatusDaProposta)Status);
            if (deve && !eh) throw new ExpectedException("A proposta não está em análise da ASTEC!");
            return eh;
        }

        /// <summary>
        /// Compares IdTecnicoAgronomo with the given technician's IdUsuario; a null key never
        /// matches.
        /// </summary>
        public bool ETecnicoDaProposta(TecnicoAgronomo tecnico, bool deve = false)
        {
            var eh = this.IdTecnicoAgronomo == tecnico.IdUsuario;
            if (deve && !eh) throw new ExpectedException("Você não é o técnico/agrônomo desta proposta!");
            return eh;
        }

        /// <summary>
        /// Two routes back to edition: the proposal's technician during technical analysis once an
        /// analysis exists, or a Sureg analyst allowed to analyse it while it is checked out and a
        /// Sureg analysis exists.
        /// </summary>
        public bool PodeDevolverParaEdicao(Usuario usuario)
        {
            return (UsuarioHelper.ETecnico(usuario) && PodeEfetuarAnaliseTecnica(usuario.TecnicoAgronomo) && PossuiAnaliseTecnica()) ||
                   (UsuarioHelper.EColaborador(usuario) && PodeEfetuarAnaliseSureg(usuario.Colaborador) && PropostaCheckoutHelper.EstaEmCheckout(this) &&
                    PossuiAnaliseSureg());
        }
        /// <summary>
        /// The analyst must have the Sureg role and the proposal must be in a Sureg status; if it
        /// is checked out, only the holder of that checkout passes.
        /// </summary>
        public bool PodeEfetuarAnaliseSureg(Colaborador colaborador)
        {
            return colaborador.EAnalistaSureg() && EstaEmAnaliseSureg() && (!PropostaCheckoutHelper.EstaEmCheckout(this) || PropostaCheckoutHelper.EstaEmCheckoutCom(this, colaborador));
        }

        /// <summary>
        /// True when an attachment still needs fixing (one attachment's Sureg analysis is returned,
        /// pending or rejected, some analysis is not approved, and every one has been analysed) or a
        /// required attachment requested by Sureg has not been uploaded; the proposal must also be
        /// directed, open to this Sureg analyst, checked out and have a Sureg analysis.
        /// </summary>
        public bool PodeEncaminharParaAguardandoRegularizacao(Colaborador colaborador)
        {
            // Both early exits run before AnaliseSureg is dereferenced below, so a missing Sureg
            // analysis returns false instead of failing.
            if (!PossuiAnaliseSureg()) return false;
            if (!Direcionada()) return false;
            var statuses = new[] { (int)StatusAnexo.Devolvido, (int)StatusAnexo.Pendencia, (int)StatusAnexo.Reprovado };
            // Looks across every attachment returned by Anexos, not only those of the Sureg
            // analysis, for any Sureg result of returned, pending or rejected.
            var temAnexoParaRegularizar = Anexos().Any(a => a.AnaliseSuregAnexos.Any(asa => statuses.Contains(asa.Status)));
            var temPendenciaDeAnexoNaoRegularizadaOuAnalisada = AnaliseSureg.AnaliseSuregAnexos.Any(q => q.Status != (int)StatusAnexo.Aprovado);
            // All on an empty list is true while the Any above is false, so with no Sureg
            // attachment rows the first clause fails and only an outstanding requested attachment
            // can make this true.
            var todosAnexosForamAnalisados = AnaliseSureg.AnaliseSuregAnexos.All(q => q.Status != (int)StatusAnexo.NaoAnalisado);
            var possuiPendenciaDoSureg = PendenciaDeAnexoNecessarios.Any(q => q.DataAnexado == null);
            return ((temAnexoParaRegularizar && temPendenciaDeAnexoNaoRegularizadaOuAnalisada && todosAnexosForamAnalisados) || possuiPendenciaDoSureg)
                && PodeEfetuarAnaliseSureg(colaborador) && PropostaCheckoutHelper.EstaEmCheckout(this) && PossuiAnaliseSureg();
        }

        public bool PossuiAnaliseSureg()
        {
            return AnaliseSureg != null;
        }

        /// <summary>
        /// Approval needs the Sureg analysis rights, an active checkout and an existing Sureg
        /// analysis.
        /// </summary>
        public bool PodeAprovar(Colaborador colaborador)
        {
            return PodeEfetuarAnaliseSureg(colaborador) && PropostaCheckoutHelper.EstaEmCheckout(this) && PossuiAnaliseSureg();
        }

        /// <summary>
        /// Same as approval, except that proposals with resellers can never go to the coordinator
        /// level.
        /// </summary>
        public bool PodeEncaminharParaAlcadaCoordendor(Colaborador colaborador)
        {
            if (Revendas.Any()) return false;
            return PodeEfetuarAnaliseSureg(colaborador) && PropostaCheckoutHelper.EstaEmCheckout(this) && PossuiAnaliseSureg();
        }

        /// <summary>
        /// The Sureg state is the AnaliseSureg group plus two more statuses; adding them to a fresh
        /// list leaves the shared group unchanged.
        /// </summary>
        public bool EstaEmAnaliseSureg()
        {
            var status = StatusDaPropostaAgrupado.AnaliseSureg.ToList();
            status.Add(StatusDaProposta.DevolvidoDaRegularizacaoDeAnexo);
            status.Add(StatusDaProposta.AguardandoAjustesDaContratacao);
            return status.Contains((StatusDaProposta)Status);
        }

        /// <summary>
        /// Coordinator analysis needs the coordinator role, the AlcadaCoordenador status, and the
        /// proposal either free or checked out with this collaborator.
        /// </summary>
        public bool PodeEfetuarAnaliseAlcadaCoordenador(Colaborador colaborador)
        {
            return colaborador.EResponsavelAlcadaCoordenador() && EstaEmAnaliseAlcadaCoordenador() && EstaEmChekinOuSobAnalise(colaborador);
        }

        /// <summary>
        /// Null-conditional access returns false both when there is no Sureg analysis and when it
        /// has no coordinator analysis.
        /// </summary>
        public bool PossuiAnaliseCoordenador()
        {
            return AnaliseSureg?.AnaliseCoordenador != null;
        }

        /// <summary>
        /// Sending back to Sureg needs the coordinator's rights, an active checkout and an existing
        /// coordinator analysis.
        /// </summary>
        public bool PodeDevolverParaAnaliseSureg(Colaborador colaborador)
        {
            return PodeEfetuarAnaliseAlcadaCoordenador(colaborador) && PropostaCheckoutHelper.EstaEmCheckout(this) && PossuiAnaliseCoordenador();
        }

        public bool EstaEmAnaliseAlcadaCoordenador()
        {
            return Status == (int) StatusDaProposta.AlcadaCoordenador;
        }

        /// <summary>
        /// Only the creator may run the integration, and only in the status waiting to be sent to
        /// credit analysis.
        /// </summary>
        public bool PodeEfetuarIntegracao(Colaborador colaborador)
        {
            return EstaAguardandoEnvioParaAnaliseDeCredito() && ECriadorDaProposta(colaborador);
        }

        public bool EstaAguardandoEnvioParaAnaliseDeCredito()
        {
            return Status == (int) StatusDaProposta.AguardandoEnvioParaAnaliseDeCredito;
        }

        /// <summary>
        /// Formalization analysis needs the formalization role, the proposal free or checked out
        /// with this collaborator, and a status waiting for kit release.
        /// </summary>
        public bool PodeEfetuarAnaliseCelulaFormalizacao(Colaborador colaborador)
        {
            return colaborador.EResponsavelCelulaFormalizacao() && EstaEmChekinOuSobAnalise(colaborador) && EstaAguardandoLiberacaoDoKit();
        }

        /// <summary>
        /// Unlike the release check, concluding needs no checkout, only the role and a released-kit
        /// status.
        /// </summary>
        public bool PodeEfetuarAnaliseConclusaoKit(Colaborador colaborador)
        {
            return colaborador.EResponsavelCelulaFormalizacao() && EstaComKitLiberado();
        }

        public bool PossuiKit()
        {
            return Kit != null;
        }

        public bool PossuiTermoDeQuitacao()
        {
            return TermoDeQuitacao != null;
        }

        /// <summary>
        /// Releasing the kit needs the formalization analysis rights, an active checkout and a Kit
        /// row.
        /// </summary>
        public bool PodeLiberarKit(Colaborador colaborador)
        {
            return PodeEfetuarAnaliseCelulaFormalizacao(colaborador) && PropostaCheckoutHelper.EstaEmCheckout(this) && PossuiKit();
        }

        /// <summary>
        /// The status test runs before Kit is read, so Kit is dereferenced only for
        /// KitAdicionalLiberado; passing forcarImpressao false skips the printed-file requirement
        /// entirely.
        /// </summary>
        public bool PodeConcluirKitAdicional(Colaborador colaborador, bool forcarImpressao = true)
        {
            return colaborador.EResponsavelCelulaFormalizacao() && this.Status == (int)StatusDaProposta.KitAdicionalLiberado && (!forcarImpressao || this.Kit.ArquivoUnicoImpresso);
        }

        public bool PodeFinalizarKit(Colaborador colaborador)
        {
            return colaborador.EResponsavelCelulaFormalizacao() && EstaComKitConcluido();
        }

        public bool PodeReabrirKit(Colaborador colaborador)
        {
            return colaborador.EResponsavelCelulaFormalizacao() && EstaComKitFinalizado();
        }

        /// <summary>
        /// Each Esta... method of this shape tests one status group and, with deve true, throws
        /// ExpectedException with a fixed message instead of returning false.
        /// </summary>
        public bool EstaAguardandoLiberacaoDoKit(bool deve = false)
        {
            var eh = StatusDaPropostaAgrupado.AguardandoLiberacaoDoKit.Contains((StatusDaProposta)Status);
            if (deve && !eh) throw new ExpectedException("O Kit não está aguardando a liberação.");
            return eh;
        }

        public bool EstaComKitLiberado(bool deve = false)
        {
            var eh = StatusDaPropostaAgrupado.KitLiberado.Contains((StatusDaProposta)Status);
            if (deve && !eh) throw new ExpectedException("O Kit não está liberado!");
            return eh;
        }

        public bool EstaComKitConcluido(bool deve = false)
        {
            var eh = StatusDaPropostaAgrupado.KitConcluido.Contains((StatusDaProposta)Status);
            if (deve && !eh) throw new ExpectedException("O Kit não está concluído!");
            return eh;
        }

        public bool EstaComKitFinalizado(bool deve = false)
        {
            var eh = StatusDaPropostaAgrupado.KitFinalizado.Contains((StatusDaProposta)Status);
            if (deve && !eh) throw new ExpectedException("O kit não está finalizado!");
            return eh;
        }

        /// <summary>
        /// Depends on the Kit row rather than on Status: true only when a Kit exists and has a
        /// DataRecursoLiberado.
        /// </summary>
        public bool EstaComRecursoLiberado(bool deve = false)
        {
            var eh = Kit?.DataRecursoLiberado.HasValue ?? false;
            if (deve && !eh) throw new ExpectedException("Não está com recurso liberado!");
            return eh;
        }

        /// <summary>
        /// Dossier phase covers exactly two statuses; the enum array is cast to int so it can be
        /// compared with the raw Status.
        /// </summary>
        public bool EstaNaFaseDeDossieDigital()
        {
            return new[] { StatusDaProposta.AguardandoAjusteDoDossieDigital, StatusDaProposta.PreFormalisticaFinalizada }.Cast<int>().Contains(this.Status);
        }

        /// <summary>
        /// True only in the two BNDES formalization document statuses.
        /// </summary>
        public bool FluxoPreFormalisticaBndes()
        {
            return new[] {StatusDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao, StatusDaProposta.AnaliseDeDocumentosDaFormalizacao}.Cast<int>().Contains(this.Status);
        }

        public bool EstaAguardandoEnvioDeDocumentosDaFormalizacao()
        {
            return this.Status == (int)StatusDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao;
        }
        public bool EstaEmSegundaAnaliseNaGop()
        {
            return this.Status == (int)StatusDaProposta.BndesSegundaAnaliseNaGop;
        }

        /// <summary>
        /// The collaborator's user must belong to the proposal's service unit, checked through
        /// IdsUnidades.
        /// </summary>
        public bool PodeInformarEnvioDoDossieFisico(Colaborador colaborador)
        {
            return EstaAguardandoEnvioDoDossieFisico() && colaborador.Usuario.IdsUnidades().Contains(IdUnidadeAtendimento);
        }

        public bool PodeInformarRecebimentoDoDossieFisico(Colaborador colaborador)
        {
            return EstaAguardandoRecebimentoDoDossieFisico() && colaborador.EResponsavelCelulaFormalizacao();
        }

        /// <summary>
        /// forcarCheckout false drops the checkout condition; PodeEfetuarCheckout uses that form,
        /// since a checkout cannot be required before taking one.
        /// </summary>
        private bool PodeConferirDossieFisico(Colaborador colaborador, bool forcarCheckout)
        {
            return this.EstaAguardandoConferenciaDoDossieFisico() && colaborador.EResponsavelCelulaFormalizacao() && (!forcarCheckout || EstaEmChekinOuSobAnalise(colaborador));
        }

        /// <summary>
        /// The public form always requires the proposal to be free or checked out with this
        /// collaborator.
        /// </summary>
        public bool PodeConferirDossieFisico(Colaborador colaborador)
        {
            return PodeConferirDossieFisico(colaborador, true);
        }

        public bool EstaAguardandoEnvioDoDossieFisico()
        {
            // With a released-kit status Kit is dereferenced, so such proposals need a Kit; a
            // dossier returned for corrections also counts as waiting to be sent.
            return (EstaComKitLiberado() && Kit.ArquivoUnicoImpresso) || Status == (int)StatusDaProposta.DossieFisicoDevolvidoParaCorrecoes;
        }

        public bool EstaAguardandoRecebimentoDoDossieFisico()
        {
            return Status == (int)StatusDaProposta.DossieFisicoEnviado;
        }

        public bool EstaAguardandoConferenciaDoDossieFisico()
        {
            return Status == (int)StatusDaProposta.DossieFisicoRecebido;
        }

        /// <summary>
        /// Needs a Sureg analysis, a collaborator who is an insurance assessor or an administrator,
        /// an asset marked as insurable, and no insurance contract date yet.
        /// </summary>
        public bool PodeContratarSeguro(Colaborador colaborador)
        {
            if (AnaliseSureg == null) return false;
            if (!colaborador.EAssessorDeSeguros() && !colaborador.Administrador) return false;
            if (AnaliseSureg.BemPassivelDeSeguro == (int)DraleVel.Enumeradores.PassivelDeSeguro.Sim)
            {
                return !AnaliseSureg.DataDeContratacaoDoSeguro.HasValue;
            }
            return false;
        }

        /// <summary>
        /// Insured means the Sureg analysis marks the asset insurable and a contract date exists;
        /// proposals without that mark are never reported as insured.
        /// </summary>
        public bool EstaSegurado()
        {
            if (PossuiAnaliseSureg() && AnaliseSureg.BemPassivelDeSeguro == (int)DraleVel.Enumeradores.PassivelDeSeguro.Sim)
            {
                return AnaliseSureg.DataDeContratacaoDoSeguro.HasValue;
            }
            return false;
        }

        /// <summary>
        /// Allowed for the formalization role in any status other than the adjustment one itself,
        /// including cancelled proposals.
        /// </summary>
        public bool PodeEnviarParaAguardandoAjustes(Colaborador colaborador)
        {   
            return colaborador.EResponsavelCelulaFormalizacao() && Status != (int)StatusDaProposta.AguardandoAjustesDaContratacao;
        }

        public bool PodeRetomarDeAguardandoAjustes(Colaborador colaborador)
        {
            return colaborador.EResponsavelCelulaFormalizacao() && Status == (int)StatusDaProposta.AguardandoAjustesDaContratacao;
        }

        /// <summary>
        /// Cancelled or already checked-out proposals cannot be checked out; otherwise any one of
        /// five role and status pairs is enough.
        /// </summary>
        public bool PodeEfetuarCheckout(Colaborador colaborador)
        {
            if (Cancelada()) return false;
            if (PropostaCheckoutHelper.EstaEmCheckout(this)) return false;
            return (EstaEmAnaliseSureg()              && colaborador.EAnalistaSureg()) ||
                   (EstaEmAnaliseAlcadaCoordenador()  && colaborador.EResponsavelAlcadaCoordenador()) ||
                   (PropostaDigitacaoHelper.EstaEmAnaliseCelulaDigitacao(this) && colaborador.EResponsavelCelulaDigitacao()) ||
                   (EstaAguardandoLiberacaoDoKit()    && colaborador.EResponsavelCelulaFormalizacao()) ||
                   (PodeConferirDossieFisico(colaborador, false));
        }
        /// <summary>
        /// The checkout holder may check in, and an administrator may check in any checked-out
        /// proposal.
        /// </summary>
        public bool PodeEfetuarCheckin(Colaborador colaborador)
        {
            if (Cancelada()) return false;
            return PropostaCheckoutHelper.EstaEmCheckoutCom(this, colaborador) || (PropostaCheckoutHelper.EstaEmCheckout(this) && colaborador.Administrador);
        }

        /// <summary>
        /// Private wrapper kept only to forward to
        /// PropostaCheckoutHelper.EstaEmChekinOuEmCheckoutCom.
        /// </summary>
        [Obsolete("Use PropostaCheckoutHelper.EstaEmChekinOuSobAnalise")]
        private bool EstaEmChekinOuSobAnalise(Colaborador colaborador)
        {
            return PropostaCheckoutHelper.EstaEmChekinOuEmCheckoutCom(this, colaborador);
        }

        /// <summary>
        /// Additional attachments need a formalization collaborator, an existing Kit, and a kit
        /// finalized or released or waiting for formalization documents.
        /// </summary>
        public bool PodeEnviarAnexosAdicionais(Usuario usuario)
        {
            return UsuarioHelper.EColaborador(usuario) && 
                   usuario.Colaborador.EResponsavelCelulaFormalizacao() &&
                   Kit != null && 
                   (EstaComKitFinalizado() || EstaComKitLiberado() || EstaAguardandoEnvioDeDocumentosDaFormalizacao());
        }

        /// <summary>
        /// Builds the status text shown to a user: a cancelled proposal with a cancelled reseller
        /// is worded from the first reseller's user, then technicians and collaborators get their
        /// own wording, and anything left falls back to the enum's display name.
        /// </summary>
        public string StatusPropostaDescricao(Usuario usuario)
        {
            string status = null;

            if (Status == (int) StatusDaProposta.Cancelado)
            {
                // Checks only that some reseller has a cancellation date, then words the text from
                // the first reseller in the set.
                if (Revendas.Any(q => q.DataDeCancelamento.HasValue))
                {
                    var revenda = Revendas.First();
                    if (UsuarioHelper.EVendedor(revenda.Usuario)) return "Cancelada pela revenda";
                    if (UsuarioHelper.EColaborador(revenda.Usuario)) return "Cancelada pela agência";
                    if (revenda.Usuario.Colaborador.EAnalistaSureg()) return "Cancelada pela agência";
                    return "Cancelada";
                }
            }
            
            

            if (UsuarioHelper.ETecnico(usuario))
                status = StatusDaPropostaDescricao(usuario.TecnicoAgronomo);
            else if (UsuarioHelper.EColaborador(usuario))
                status = StatusDaPropostaDescricao(usuario.Colaborador);

            // A null from the role-specific methods, or a user who is neither technician nor
            // collaborator, leads to the display name of the raw status.
            return status ?? ((StatusDaProposta) Status).DisplayName();
        }

        /// <summary>
        /// Technicians see "Recurso Liberado" once the Kit has a release date and "Análise Sede"
        /// for any status outside their visible group; null lets the caller use the display name.
        /// </summary>
        internal string StatusDaPropostaDescricao(TecnicoAgronomo tecnicoAgronomo)
        {
            if (EstaComRecursoLiberado())
                return "Recurso Liberado";

            if (!StatusDaPropostaAgrupado.VisiveisAoTecnico.Contains((StatusDaProposta) Status))
                return "Análise Sede";

            return null;
        }

        /// <summary>
        /// A formalization collaborator sees "Aguardando Retorno" while the additional kit is
        /// released; everyone else gets the display name, so this never returns null.
        /// </summary>
        internal string StatusDaPropostaDescricao(Colaborador colaborador)
        {
            if (EstaAguardandoRetornoParaConcluirKit(colaborador.Usuario))
                return "Aguardando Retorno";

            return ((StatusDaProposta) Status).DisplayName();
        }

        /// <summary>
        /// True when any attached Anexo carries a non-empty expired-Bacen justification.
        /// </summary>
        public bool PossuiBacenVencido()
        {
            return PropostaAnexos.Any(a => !string.IsNullOrEmpty(a.Anexo.JustificativaBacenVencido));
        }

        private bool DevolvidaDaAnaliseTecnica()
        {
            return this.Status == (int)StatusDaProposta.EdicaoDevolvidoPeloTecnico;
        }

        /// <summary>
        /// Counted as returned by Sureg when it is back in edition or technical analysis and a
        /// Sureg analysis already exists.
        /// </summary>
        private bool DevolvidaDaAnaliseSureg()
        {
            return (EstaEmEdicao() || EstaEmAnaliseTecnica()) && PossuiAnaliseSureg();
        }

        private bool DevolvidaDaAnaliseCoordenador()
        {
            return this.Status == (int) StatusDaProposta.AnaliseSuregDevolvidoPeloCoordenador;
        }

        /// <summary>
        /// True for any of three returns: by the technician, by Sureg, or by the coordinator.
        /// </summary>
        public bool TemHistoricoRetorno()
        {
            return DevolvidaDaAnaliseTecnica() || DevolvidaDaAnaliseSureg() || DevolvidaDaAnaliseCoordenador();
        }

        // throws        
        internal Proposta DeveEstarEmEdicao()
        {
            // Guards like this return the same instance so calls can be chained, e.g.
            // proposta.DeveEstarEmEdicao().DeveTerImprimidoSolicitacao(), stopping at the first
            // failure.
            if (!EstaEmEdicao())
                throw new ExpectedException("Essa proposta não esta em edição!");
            return this;
        }

        internal Proposta DeveTerImprimidoSolicitacao()
        {
            if (!ImprimiuSolicitacao)
                throw new ExpectedException("Você ainda não imprimiu a solicitação de financiamento de crédito rural / autorização dessa proposta!");
            return this;
        }

        internal Proposta DeveEstarEmAnaliseSureg()
        {
            if (!EstaEmAnaliseSureg())
                throw new ExpectedException("Essa proposta não está em Análise da sede!");
            return this;
        }

        internal Proposta DeveEstarAguardandoEnvioParaAnaliseDeCredito()
        {
            if (!EstaAguardandoEnvioParaAnaliseDeCredito())
                throw new ExpectedException("Essa proposta não está Aguardando Envio para Análise de Crédito!");
            
            return this;
        }

        internal Proposta DeveEstarEmCheckin()
        {
            // Passes only while the proposal is not checked out.
            if (PropostaCheckoutHelper.EstaEmCheckout(this))
                throw new ExpectedException("Essa proposta já está em checkout!");
            return this;
        }

        internal Proposta DeveEstarEmCheckout()
        {
            // Passes only while the proposal is checked out.
            if (!PropostaCheckoutHelper.EstaEmCheckout(this))
                throw new ExpectedException("Essa proposta já está em checkin!");
            return this;
        }

        /// <summary>
        /// Throws once a technical analysis exists, the opposite of
        /// DeveTerPassadoPorAnaliseTecnica.
        /// </summary>
        internal Proposta NaoPodeTerPassadoPorAnalise()
        {
            if (PossuiAnaliseTecnica())
                throw new ExpectedException("Esta proposta já passou por análise!");
            return this;
        }

        internal Proposta DeveTerPassadoPorAnaliseTecnica()
        {
            if (!PossuiAnaliseTecnica())
                throw new ExpectedException("Esta proposta não passou por análise!");
            return this;
        }

        internal Proposta DeveTerSidoDevolvidaPelaSuregParaEdicao(Colaborador colaborador)
        {
            // Uses the private collaborator overload: editable by this creator and in the status
            // returned by Sureg for edition.
            if (!PodeEncaminharParaSureg(colaborador))
                throw new ExpectedException("Esta proposta não foi devolvida para edição pela sede!");
            return this;
        }

        internal Proposta DeveSerColaboradorEfetuouCheckout(Colaborador colaborador)
        {
            // Passes when nobody holds the checkout or this collaborator does; otherwise the
            // message names the holder and the checkout date, reading ColaboradorCheckout.Usuario.
            if (IdColaboradorCheckout.HasValue && IdColaboradorCheckout != colaborador.IdUsuario)
                throw new ExpectedException(string.Format("Essa proposta esta em checkout com {0} efetuado em {1}!", ColaboradorCheckout.Usuario.Nome, DataCheckout));
            return this;
        }

        internal Proposta DeveEstarEmAnaliseAlcadaCoordenador()
        {
            if (!EstaEmAnaliseAlcadaCoordenador())
                throw new ExpectedException("A proposta não está na alçada do cordenador");
            return this;
        }

        internal Proposta DeveTerCapacidadeDePagamento()
        {
            // No check is needed for an approved pre-approval, a capacity row whose Possui is
            // true, or a loan type of the commercialization resource kind.
            if ((PreAprovado?.Aprovado ?? false) || CapacidadeDePagamento?.Possui == true || this.TipoEmprestimo.TipoDeRecurso == (int)TipoDeRecurso.Comercializacao)
            {
                return this;
            }

            // The factory is resolved from the container and given the capacity row, which may be
            // null here.
            var verificador = AppInjection.Resolve<FabricaDeVerificadorDeCapacidadeDePagamento>().Criar(this.CapacidadeDePagamento);
            // A null verifier is treated as a pass, so only a verifier that runs and fails leads
            // to the exception.
            if (verificador == null || verificador.Verificar())
            {
                return this;
            }

            // The verifier's messages are joined with HTML line breaks and followed directly by
            // the closing sentence, e.g. messages "A" and "B" give "A<br/>B" and then that
            // sentence.
            throw new ExpectedException(string.Join("<br/>", verificador.Mensagens()) + "NÃO será possível submeter para análise");
        }

        internal Proposta DevePularFaseDoTecnico()
        {
            // Throws when the skip flag is set, so the proposal cannot be sent to the technician.
            if (this.PularFaseDoTecnico)
            {
                throw new ExpectedException(
                        "A proposta não não pode ser encaminhada para o técnico, pois foi selecionada a opção pular fase do técnico");
            }
            
            return this;
        }

        public List<Anexo> Anexos()
        {
            // The query runs in memory over the loaded sets, so each Union below also
            // de-duplicates in memory using Anexo's equality.
            IQueryable<Anexo> r = PropostaAnexos.Select(p => p.Anexo).AsQueryable();

            if (PossuiAnaliseTecnica())
            {
                // Adds the technical analysis attachments only when that analysis exists.
                r = r.Union(AnaliseTecnica.AnaliseTecnicaAnexos.Select(a => a.Anexo));
            }

            if (Revendas.Any())
            {
                r = r.Union(Revendas.SelectMany(q => q.RevendaAnexos).Select(a => a.Anexo));
            }
            
            if (PrePropostaDoLojistas.Any())
            {
                r = r.Union(PrePropostaDoLojistas.SelectMany(q => q.AnexoDaPrePropostaDoLojistas).Select(a => a.Anexo));
            }

            // Result order follows the Union order: direct attachments first, then technical,
            // reseller and shopkeeper ones.
            return r.ToList();
        }

        /// <summary>
        /// True only for a collaborator with the formalization role while the status is
        /// KitAdicionalLiberado.
        /// </summary>
        public bool EstaAguardandoRetornoParaConcluirKit(Usuario usuario)
        {
            return UsuarioHelper.EColaborador(usuario) && 
                   usuario.Colaborador.EResponsavelCelulaFormalizacao() && 
                   this.Status == (int)StatusDaProposta.KitAdicionalLiberado;
        }

        /// <summary>
        /// Required attachments from the proposal's own attachments, plus a general list from
        /// PropostaBLL, plus the technical analysis ones when no technician is linked or the phase
        /// is skipped, reduced to one entry per Id.
        /// </summary>
        public List<AnexoNecessario> AnexosNecessarios()
        {
            var list = PropostaAnexos.Select(pa => pa.Anexo.AnexoNecessario).Distinct().ToList();
            list.AddRange(PropostaBLL.AnexosNecessarios());
            if (this.TecnicoAgronomo == null || this.PularFaseDoTecnico)
            {
                // When nobody will do the technical analysis, its required attachments for this
                // loan type are asked for on the proposal itself.
                list.AddRange(AnexoNecessarioBLL.ListarPorLocalUso(IdTipoEmprestimo, LocalUsoAnexo.AnaliseTecnica));
            }
            return list.DistinctBy(a => a.Id).ToList();
        }

        /// <summary>
        /// Extends AnexosNecessarios with the technical analysis list when it exists and with the
        /// lists of only the first reseller and first shopkeeper pre-proposal, again one entry per
        /// Id.
        /// </summary>
        public List<AnexoNecessario> AnexosNecessariosParaAnalise()
        {
            IEnumerable<AnexoNecessario> list = AnexosNecessarios().AsEnumerable();

            if (AnaliseTecnica != null)
            {
                list = list.Union(AnaliseTecnica.AnexosNecessarios());
            }

            var revenda = Revendas.FirstOrDefault();
            if (revenda != null)
            {
                list = list.Union(revenda.AnexosNecessarios());
            }

            var prePropostaDoLojista = PrePropostaDoLojistas.FirstOrDefault();
            if (prePropostaDoLojista != null)
            {
                list = list.Union(prePropostaDoLojista.AnexosNecessarios());
            }

            return list.DistinctBy(a => a.Id).ToList();
        }

        public bool TemAnexoPendente()
        {
            // Only pending rows whose required attachment is still active count; an inactive
            // requirement never makes this true.
            return PendenciaAnexos.Where(q => q.Anexo.AnexoNecessario.Ativo).Any(p => p.SemAnexo);
        }

        public bool TemAnexoNaoAnalisado()
        {
            // True when any pending row is marked as not analysed, with no filter on active
            // requirements.
            return PendenciaAnexos.Any(p => p.NaoAnalisada);
        }

        /// <summary>
        /// Avalia se o usuario pode armazenar anexo pendente
        /// </summary>
        public bool PodeMarcarPendencia(Usuario usuario)
        {
            // Only collaborators qualify, and never while cancelled, in edition, or in technical,
            // Sureg or coordinator analysis.
            if (!UsuarioHelper.EColaborador(usuario)) return false;
            if (Cancelada() || 
                EstaEmEdicao() || 
                EstaEmAnaliseTecnica() || 
                EstaEmAnaliseSureg() ||
                EstaEmAnaliseAlcadaCoordenador()) return false;

            var colaborador = usuario.Colaborador;
            // Any one of four roles suffices once the status tests pass.
            return colaborador.EAnalistaSureg() ||
                   colaborador.EResponsavelCelulaDigitacao() ||
                   colaborador.EResponsavelAlcadaCoordenador() || colaborador.EResponsavelCelulaFormalizacao();
        }

        /// <summary>
        /// Technicians are rejected outright; others need a live proposal in a kit, dossier or
        /// BNDES dossier status with an active pending attachment.
        /// </summary>
        public bool PodeEfetuarAnaliseDosAnexosPendentes(Usuario usuario)
        {
            if (UsuarioHelper.ETecnico(usuario)) return false;

            var status = StatusDaPropostaAgrupado.KitLiberado
                            .Union(StatusDaPropostaAgrupado.KitConcluido)
                            .Union(StatusDaPropostaAgrupado.FluxoDossie)
                            .Union(StatusDaPropostaAgrupado.DossieBndes)
                            .ToArray();

            if (!Cancelada() && status.Contains((StatusDaProposta) this.Status) && TemAnexoPendente())
            {
                // Then the user must be a collaborator who is the creator or a manager and must
                // belong to the proposal's service unit.
                return UsuarioHelper.EColaborador(usuario) && 
                       (ECriadorDaProposta(usuario.Colaborador, false) || usuario.Colaborador.EGerente()) && 
                        usuario.IdsUnidades().Contains(IdUnidadeAtendimento);
            }
            return false;
        }

        public PendenciaAnexo PendenciaParaAnexo(int idAnexo)
        {
            // Returns null when no pending row matches; two pending rows for the same attachment
            // make SingleOrDefault throw InvalidOperationException.
            return PendenciaAnexos.SingleOrDefault(p => p.IdAnexo == idAnexo);
        }

        /// <summary>
        /// Cancellation is read from the date column, not from Status, so a Cancelado status
        /// without a date does not count here.
        /// </summary>
        private bool Cancelada()
        {
            return DataCancelado.HasValue;
        }

        /// <summary>
        /// A discharge term can be generated once, when there is none yet, a Kit exists, and it was
        /// printed or has history; then only the formalization role may do it.
        /// </summary>
        public bool PodeGerarTermoDeQuitacao(Colaborador colaborador)
        {
            if (this.TermoDeQuitacao == null && Kit != null)
            {
                if (Kit.DataImpresso.HasValue || Kit.HistoricoKits.Any())
                {
                   return colaborador.EResponsavelCelulaFormalizacao();
                }
            }
            return false;
        }

        public bool PodeImprimirTermoDeQuitacao(Colaborador colaborador)
        {
            return TermoDeQuitacao != null && colaborador.EResponsavelCelulaFormalizacao();
        }

        /// <summary>
        /// The payment-capacity tab is hidden for unsaved proposals, approved pre-approvals and
        /// commercialization loans; it reads TipoEmprestimo, so that reference must resolve.
        /// </summary>
        public bool ApresentarAbaDeCapacidadeDePagamento()
        {
            if (ENova()) return false;
            if (PreAprovado != null && PreAprovado?.Aprovado == true) return false;          
            if (TipoEmprestimo.TipoDeRecurso == (int)TipoDeRecurso.Comercializacao) return false;
            return true;
        }

        /// <summary>
        /// True only when the loan type asks for technical analysis, a technician is linked and the
        /// skip flag is off.
        /// </summary>
        public bool VerificarSeTecnicoPoderaAnalisarProposta()
        {
            if (this.TipoEmprestimo.SolicitarAnaliseTecnica)
            {
                if (IdTecnicoAgronomo != null)
                {
                    return PularFaseDoTecnico == false;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives the insurance-or-Proagro answer only once TemProtec has a value: TemProtec false
        /// with TemSeguroOuProagro true returns true, while TemProtec null always returns false.
        /// </summary>
        public bool TemProtecPreenchido()
        {
            if (this.TemProtec != null)
                return this.TemSeguroOuProagro.GetValueOrDefault() == true;
            return false;
        }

        #region IProposta impl.

        /// <summary>
        /// Explicit interface members expose the same associations under the IProposta interface
        /// types.
        /// </summary>
        IColaborador IProposta.Colaborador
        {
            get { return this.Colaborador; }
        }

        ITecnicoAgronomo IProposta.TecnicoAgronomo
        {
            get { return TecnicoAgronomo; }
        }

        IAnaliseCelulaDigitacao IProposta.AnaliseCelulaDigitacao
        {
            get { return AnaliseCelulaDigitacao; }
        }

        IColaborador IProposta.ColaboradorCheckout
        {
            get { return ColaboradorCheckout; }
            // The setter casts back to Colaborador, so an IColaborador of another type throws
            // InvalidCastException, and assigning goes through Colaborador1 and rewrites
            // IdColaboradorCheckout.
            set { ColaboradorCheckout = (Colaborador)value; }
        }

        #endregion
    }
}
