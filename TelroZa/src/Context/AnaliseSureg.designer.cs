namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnaliseSureg")]
	public class AnaliseSureg : TelroZa.Context.Interfaces.IAssociacaoComHistoricoDeCapacidade, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdProposta;
		
		private int _IdColaborador;
		
		private System.DateTime _DataCriacao;
		
		private System.Nullable<int> _IdHistoricoProposta;
		
		private System.Nullable<int> _IdHistoricoAnaliseTecnica;
		
		private int _Versao;
		
		private string _Observacao;
		
		private System.Nullable<System.DateTime> _DataEnviadoCelulaDigitacao;
		
		private int _BemPassivelDeSeguro;
		
		private string _BemFinanciado;
		
		private System.Nullable<System.DateTime> _DataDeContratacaoDoSeguro;
		
		private string _ObservacaoParaOTecnico;
		
		private System.Nullable<System.DateTime> _DataEnviadoParaRegularizacaoDeAnexo;
		
		private System.Nullable<System.DateTime> _DataDevolvidoDaRegularizacaoDeAnexo;
		
		private string _QualSeguradora;
		
		private System.Nullable<bool> _FoiSeguradoNoBelterel;
		
		private System.Nullable<bool> _TemSeguroProagro;
		
		private System.Nullable<bool> _RenovacaoSimplificada;
		
		private System.Nullable<bool> _CulturaIrrigada;
		
		private System.Nullable<decimal> _ValorPorTonelada;
		
		private System.Nullable<int> _AnoInicialDeProducao;
		
		private System.Nullable<int> _AnoFinalDeProducao;
		
		private System.Nullable<System.DateTime> _DataDaApolice;
		
		private string _NumeroDaApolice;
		
		private System.Nullable<decimal> _ValorDoSeguro;
		
		private System.Nullable<int> _IdTipoDeSeguro;
		
		private System.Nullable<decimal> _ProdutividadeEsperada;
		
		private System.Nullable<System.DateTime> _DataDoPlanejamentoTecnico;
		
		private System.Nullable<decimal> _PrecoEsperadoDeVenda;
		
		private System.Nullable<decimal> _ReceitaBrutaEsperada;
		
		private System.Nullable<decimal> _ReceitaAnualBruta;
		
		private System.Nullable<decimal> _ReceitaOperacionalBruta;
		
		private string _ObjetoFinanciado;
		
		private string _GarantiasOferecidas;
		
		private System.Nullable<bool> _Aquisicao;
		
		private string _ImoveisBeneficiados;
		
		private System.Nullable<int> _IdTipoDeInstrumentoDeCredito;
		
		private System.Nullable<bool> _Subvencao;
		
		private System.Nullable<bool> _AstecSeraFinanciado;
		
		private System.Nullable<bool> _OrcamentoPadrao;
		
		private string _ObservacaoParaContratacao;
		
		private string _ObservacaoParaAtualizacaoDoCadastro;
		
		private System.Nullable<bool> _SistemaDeProducaoOcultado;
		
		private System.Nullable<decimal> _ValorDaColheita;
		
		private System.Nullable<bool> _ProdutividadeEsperadaOcultado;
		
		private decimal _ValorOrcado;
		
		private decimal _ValorDoRecursoProprio;
		
		private System.Nullable<int> _PeriodicidadeDasParcelas;
		
		private System.Nullable<bool> _QuantidadeUnidadeMedidaOcultado;
		
		private string _DescricaoDoPenhor;
		
		private System.Nullable<int> _CodigoDoCroqui;
		
		private System.Nullable<int> _IdEmpreendimento;
		
		private decimal _ValorDaAstec;
		
		private string _ParecerParaSobreposicaoDeArea;
		
		private int _PassivelDeRenovacaoSimplificada;
		
		private System.Nullable<bool> _RecomendacaoDeInsumoOcultado;
		
		private System.Nullable<System.DateTime> _PrimeiraParcelaDeVencimento;

		private EntityRef<AnaliseCoordenador> _AnaliseCoordenador;
		
		private EntitySet<AnaliseSuregAnexo> _AnaliseSuregAnexos;
		
		private EntitySet<AnaliseSuregSistemaDeProducao> _AnaliseSuregSistemaDeProducaos;
		
		private EntitySet<Assinante> _Assinantes;
		
		private EntitySet<CapacidadeDePagamento> _CapacidadeDePagamentos;
		
		private EntitySet<HistoricoAnaliseSureg> _HistoricoAnaliseSuregs;
		
		private EntitySet<HistoricoCapacidadeDePagamento> _HistoricoCapacidadeDePagamentos;
		
		private EntitySet<MotivoDeDevolucaoDaAnaliseSureg> _MotivoDeDevolucaoDaAnaliseSuregs;
		
		private EntitySet<ParcelaDeVencimento> _ParcelaDeVencimentos;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<Empreendimento> _Empreendimento;
		
		private EntityRef<HistoricoAnaliseTecnica> _HistoricoAnaliseTecnica;
		
		private EntityRef<HistoricoProposta> _HistoricoProposta;
		
		private EntityRef<Proposta> _Proposta;
		
		private EntityRef<TipoDeInstrumentoDeCredito> _TipoDeInstrumentoDeCredito;
		
		private EntityRef<TipoDeSeguro> _TipoDeSeguro;
		
    public bool VinculadaAAnaliseTecnica()
    {
        if (!this.IdHistoricoAnaliseTecnica.HasValue)
            return this.Proposta.DataEnviadoAnalisaTecnica.HasValue;
        else
            return true;
    }
    
    public bool PossuiAnaliseCoordenador()
    {
        return this.AnaliseCoordenador != null;
    }
    public AnaliseSureg()
		{
			this._AnaliseCoordenador = default(EntityRef<AnaliseCoordenador>);
			this._AnaliseSuregAnexos = new EntitySet<AnaliseSuregAnexo>(new Action<AnaliseSuregAnexo>(this.attach_AnaliseSuregAnexos), new Action<AnaliseSuregAnexo>(this.detach_AnaliseSuregAnexos));
			this._AnaliseSuregSistemaDeProducaos = new EntitySet<AnaliseSuregSistemaDeProducao>(new Action<AnaliseSuregSistemaDeProducao>(this.attach_AnaliseSuregSistemaDeProducaos), new Action<AnaliseSuregSistemaDeProducao>(this.detach_AnaliseSuregSistemaDeProducaos));
			this._Assinantes = new EntitySet<Assinante>(new Action<Assinante>(this.attach_Assinantes), new Action<Assinante>(this.detach_Assinantes));
			this._CapacidadeDePagamentos = new EntitySet<CapacidadeDePagamento>(new Action<CapacidadeDePagamento>(this.attach_CapacidadeDePagamentos), new Action<CapacidadeDePagamento>(this.detach_CapacidadeDePagamentos));
			this._HistoricoAnaliseSuregs = new EntitySet<HistoricoAnaliseSureg>(new Action<HistoricoAnaliseSureg>(this.attach_HistoricoAnaliseSuregs), new Action<HistoricoAnaliseSureg>(this.detach_HistoricoAnaliseSuregs));
			this._HistoricoCapacidadeDePagamentos = new EntitySet<HistoricoCapacidadeDePagamento>(new Action<HistoricoCapacidadeDePagamento>(this.attach_HistoricoCapacidadeDePagamentos), new Action<HistoricoCapacidadeDePagamento>(this.detach_HistoricoCapacidadeDePagamentos));
			this._MotivoDeDevolucaoDaAnaliseSuregs = new EntitySet<MotivoDeDevolucaoDaAnaliseSureg>(new Action<MotivoDeDevolucaoDaAnaliseSureg>(this.attach_MotivoDeDevolucaoDaAnaliseSuregs), new Action<MotivoDeDevolucaoDaAnaliseSureg>(this.detach_MotivoDeDevolucaoDaAnaliseSuregs));
			this._ParcelaDeVencimentos = new EntitySet<ParcelaDeVencimento>(new Action<ParcelaDeVencimento>(this.attach_ParcelaDeVencimentos), new Action<ParcelaDeVencimento>(this.detach_ParcelaDeVencimentos));
			this._Colaborador = default(EntityRef<Colaborador>);
			this._Empreendimento = default(EntityRef<Empreendimento>);
			this._HistoricoAnaliseTecnica = default(EntityRef<HistoricoAnaliseTecnica>);
			this._HistoricoProposta = default(EntityRef<HistoricoProposta>);
			this._Proposta = default(EntityRef<Proposta>);
			this._TipoDeInstrumentoDeCredito = default(EntityRef<TipoDeInstrumentoDeCredito>);
			this._TipoDeSeguro = default(EntityRef<TipoDeSeguro>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				if ((this._IdProposta != value))
				{
					if (this._Proposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdColaborador", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataCriacao", DbType="DateTime NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdHistoricoProposta", DbType="Int")]
		public System.Nullable<int> IdHistoricoProposta
		{
			get
			{
				return this._IdHistoricoProposta;
			}
			set
			{
				if ((this._IdHistoricoProposta != value))
				{
					if (this._HistoricoProposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdHistoricoProposta = value;
					this.SendPropertyChanged("IdHistoricoProposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdHistoricoAnaliseTecnica", DbType="Int")]
		public System.Nullable<int> IdHistoricoAnaliseTecnica
		{
			get
			{
				return this._IdHistoricoAnaliseTecnica;
			}
			set
			{
				if ((this._IdHistoricoAnaliseTecnica != value))
				{
					if (this._HistoricoAnaliseTecnica.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdHistoricoAnaliseTecnica = value;
					this.SendPropertyChanged("IdHistoricoAnaliseTecnica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Versao", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Observacao", DbType="VarChar(MAX)")]
		public string Observacao
		{
			get
			{
				return this._Observacao;
			}
			set
			{
				if ((this._Observacao != value))
				{
					this.SendPropertyChanging();
					this._Observacao = value;
					this.SendPropertyChanged("Observacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataEnviadoCelulaDigitacao", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataEnviadoCelulaDigitacao
		{
			get
			{
				return this._DataEnviadoCelulaDigitacao;
			}
			set
			{
				if ((this._DataEnviadoCelulaDigitacao != value))
				{
					this.SendPropertyChanging();
					this._DataEnviadoCelulaDigitacao = value;
					this.SendPropertyChanged("DataEnviadoCelulaDigitacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BemPassivelDeSeguro", DbType="Int NOT NULL")]
		public int BemPassivelDeSeguro
		{
			get
			{
				return this._BemPassivelDeSeguro;
			}
			set
			{
				if ((this._BemPassivelDeSeguro != value))
				{
					this.SendPropertyChanging();
					this._BemPassivelDeSeguro = value;
					this.SendPropertyChanged("BemPassivelDeSeguro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BemFinanciado", DbType="VarChar(100)")]
		public string BemFinanciado
		{
			get
			{
				return this._BemFinanciado;
			}
			set
			{
				if ((this._BemFinanciado != value))
				{
					this.SendPropertyChanging();
					this._BemFinanciado = value;
					this.SendPropertyChanged("BemFinanciado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeContratacaoDoSeguro", DbType="Date")]
		public System.Nullable<System.DateTime> DataDeContratacaoDoSeguro
		{
			get
			{
				return this._DataDeContratacaoDoSeguro;
			}
			set
			{
				if ((this._DataDeContratacaoDoSeguro != value))
				{
					this.SendPropertyChanging();
					this._DataDeContratacaoDoSeguro = value;
					this.SendPropertyChanged("DataDeContratacaoDoSeguro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ObservacaoParaOTecnico", DbType="VarChar(MAX)")]
		public string ObservacaoParaOTecnico
		{
			get
			{
				return this._ObservacaoParaOTecnico;
			}
			set
			{
				if ((this._ObservacaoParaOTecnico != value))
				{
					this.SendPropertyChanging();
					this._ObservacaoParaOTecnico = value;
					this.SendPropertyChanged("ObservacaoParaOTecnico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataEnviadoParaRegularizacaoDeAnexo", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataEnviadoParaRegularizacaoDeAnexo
		{
			get
			{
				return this._DataEnviadoParaRegularizacaoDeAnexo;
			}
			set
			{
				if ((this._DataEnviadoParaRegularizacaoDeAnexo != value))
				{
					this.SendPropertyChanging();
					this._DataEnviadoParaRegularizacaoDeAnexo = value;
					this.SendPropertyChanged("DataEnviadoParaRegularizacaoDeAnexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDevolvidoDaRegularizacaoDeAnexo", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataDevolvidoDaRegularizacaoDeAnexo
		{
			get
			{
				return this._DataDevolvidoDaRegularizacaoDeAnexo;
			}
			set
			{
				if ((this._DataDevolvidoDaRegularizacaoDeAnexo != value))
				{
					this.SendPropertyChanging();
					this._DataDevolvidoDaRegularizacaoDeAnexo = value;
					this.SendPropertyChanged("DataDevolvidoDaRegularizacaoDeAnexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_QualSeguradora", DbType="VarChar(100)")]
		public string QualSeguradora
		{
			get
			{
				return this._QualSeguradora;
			}
			set
			{
				if ((this._QualSeguradora != value))
				{
					this.SendPropertyChanging();
					this._QualSeguradora = value;
					this.SendPropertyChanged("QualSeguradora");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_FoiSeguradoNoBelterel", DbType="Bit")]
		public System.Nullable<bool> FoiSeguradoNoBelterel
		{
			get
			{
				return this._FoiSeguradoNoBelterel;
			}
			set
			{
				if ((this._FoiSeguradoNoBelterel != value))
				{
					this.SendPropertyChanging();
					this._FoiSeguradoNoBelterel = value;
					this.SendPropertyChanged("FoiSeguradoNoBelterel");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TemSeguroProagro", DbType="Bit")]
		public System.Nullable<bool> TemSeguroProagro
		{
			get
			{
				return this._TemSeguroProagro;
			}
			set
			{
				if ((this._TemSeguroProagro != value))
				{
					this.SendPropertyChanging();
					this._TemSeguroProagro = value;
					this.SendPropertyChanged("TemSeguroProagro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_RenovacaoSimplificada", DbType="Bit")]
		public System.Nullable<bool> RenovacaoSimplificada
		{
			get
			{
				return this._RenovacaoSimplificada;
			}
			set
			{
				if ((this._RenovacaoSimplificada != value))
				{
					this.SendPropertyChanging();
					this._RenovacaoSimplificada = value;
					this.SendPropertyChanged("RenovacaoSimplificada");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_CulturaIrrigada", DbType="Bit")]
		public System.Nullable<bool> CulturaIrrigada
		{
			get
			{
				return this._CulturaIrrigada;
			}
			set
			{
				if ((this._CulturaIrrigada != value))
				{
					this.SendPropertyChanging();
					this._CulturaIrrigada = value;
					this.SendPropertyChanged("CulturaIrrigada");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorPorTonelada", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> ValorPorTonelada
		{
			get
			{
				return this._ValorPorTonelada;
			}
			set
			{
				if ((this._ValorPorTonelada != value))
				{
					this.SendPropertyChanging();
					this._ValorPorTonelada = value;
					this.SendPropertyChanged("ValorPorTonelada");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AnoInicialDeProducao", DbType="Int")]
		public System.Nullable<int> AnoInicialDeProducao
		{
			get
			{
				return this._AnoInicialDeProducao;
			}
			set
			{
				if ((this._AnoInicialDeProducao != value))
				{
					this.SendPropertyChanging();
					this._AnoInicialDeProducao = value;
					this.SendPropertyChanged("AnoInicialDeProducao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AnoFinalDeProducao", DbType="Int")]
		public System.Nullable<int> AnoFinalDeProducao
		{
			get
			{
				return this._AnoFinalDeProducao;
			}
			set
			{
				if ((this._AnoFinalDeProducao != value))
				{
					this.SendPropertyChanging();
					this._AnoFinalDeProducao = value;
					this.SendPropertyChanged("AnoFinalDeProducao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDaApolice", DbType="Date")]
		public System.Nullable<System.DateTime> DataDaApolice
		{
			get
			{
				return this._DataDaApolice;
			}
			set
			{
				if ((this._DataDaApolice != value))
				{
					this.SendPropertyChanging();
					this._DataDaApolice = value;
					this.SendPropertyChanged("DataDaApolice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_NumeroDaApolice", DbType="VarChar(50)")]
		public string NumeroDaApolice
		{
			get
			{
				return this._NumeroDaApolice;
			}
			set
			{
				if ((this._NumeroDaApolice != value))
				{
					this.SendPropertyChanging();
					this._NumeroDaApolice = value;
					this.SendPropertyChanged("NumeroDaApolice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorDoSeguro", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> ValorDoSeguro
		{
			get
			{
				return this._ValorDoSeguro;
			}
			set
			{
				if ((this._ValorDoSeguro != value))
				{
					this.SendPropertyChanging();
					this._ValorDoSeguro = value;
					this.SendPropertyChanged("ValorDoSeguro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoDeSeguro", DbType="Int")]
		public System.Nullable<int> IdTipoDeSeguro
		{
			get
			{
				return this._IdTipoDeSeguro;
			}
			set
			{
				if ((this._IdTipoDeSeguro != value))
				{
					if (this._TipoDeSeguro.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoDeSeguro = value;
					this.SendPropertyChanged("IdTipoDeSeguro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ProdutividadeEsperada", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> ProdutividadeEsperada
		{
			get
			{
				return this._ProdutividadeEsperada;
			}
			set
			{
				if ((this._ProdutividadeEsperada != value))
				{
					this.SendPropertyChanging();
					this._ProdutividadeEsperada = value;
					this.SendPropertyChanged("ProdutividadeEsperada");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDoPlanejamentoTecnico", DbType="Date")]
		public System.Nullable<System.DateTime> DataDoPlanejamentoTecnico
		{
			get
			{
				return this._DataDoPlanejamentoTecnico;
			}
			set
			{
				if ((this._DataDoPlanejamentoTecnico != value))
				{
					this.SendPropertyChanging();
					this._DataDoPlanejamentoTecnico = value;
					this.SendPropertyChanged("DataDoPlanejamentoTecnico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PrecoEsperadoDeVenda", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> PrecoEsperadoDeVenda
		{
			get
			{
				return this._PrecoEsperadoDeVenda;
			}
			set
			{
				if ((this._PrecoEsperadoDeVenda != value))
				{
					this.SendPropertyChanging();
					this._PrecoEsperadoDeVenda = value;
					this.SendPropertyChanged("PrecoEsperadoDeVenda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ReceitaBrutaEsperada", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> ReceitaBrutaEsperada
		{
			get
			{
				return this._ReceitaBrutaEsperada;
			}
			set
			{
				if ((this._ReceitaBrutaEsperada != value))
				{
					this.SendPropertyChanging();
					this._ReceitaBrutaEsperada = value;
					this.SendPropertyChanged("ReceitaBrutaEsperada");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ReceitaAnualBruta", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> ReceitaAnualBruta
		{
			get
			{
				return this._ReceitaAnualBruta;
			}
			set
			{
				if ((this._ReceitaAnualBruta != value))
				{
					this.SendPropertyChanging();
					this._ReceitaAnualBruta = value;
					this.SendPropertyChanged("ReceitaAnualBruta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ReceitaOperacionalBruta", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> ReceitaOperacionalBruta
		{
			get
			{
				return this._ReceitaOperacionalBruta;
			}
			set
			{
				if ((this._ReceitaOperacionalBruta != value))
				{
					this.SendPropertyChanging();
					this._ReceitaOperacionalBruta = value;
					this.SendPropertyChanged("ReceitaOperacionalBruta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ObjetoFinanciado", DbType="VarChar(MAX)")]
		public string ObjetoFinanciado
		{
			get
			{
				return this._ObjetoFinanciado;
			}
			set
			{
				if ((this._ObjetoFinanciado != value))
				{
					this.SendPropertyChanging();
					this._ObjetoFinanciado = value;
					this.SendPropertyChanged("ObjetoFinanciado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_GarantiasOferecidas", DbType="VarChar(MAX)")]
		public string GarantiasOferecidas
		{
			get
			{
				return this._GarantiasOferecidas;
			}
			set
			{
				if ((this._GarantiasOferecidas != value))
				{
					this.SendPropertyChanging();
					this._GarantiasOferecidas = value;
					this.SendPropertyChanged("GarantiasOferecidas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Aquisicao", DbType="Bit")]
		public System.Nullable<bool> Aquisicao
		{
			get
			{
				return this._Aquisicao;
			}
			set
			{
				if ((this._Aquisicao != value))
				{
					this.SendPropertyChanging();
					this._Aquisicao = value;
					this.SendPropertyChanged("Aquisicao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ImoveisBeneficiados", DbType="VarChar(MAX)")]
		public string ImoveisBeneficiados
		{
			get
			{
				return this._ImoveisBeneficiados;
			}
			set
			{
				if ((this._ImoveisBeneficiados != value))
				{
					this.SendPropertyChanging();
					this._ImoveisBeneficiados = value;
					this.SendPropertyChanged("ImoveisBeneficiados");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoDeInstrumentoDeCredito", DbType="Int")]
		public System.Nullable<int> IdTipoDeInstrumentoDeCredito
		{
			get
			{
				return this._IdTipoDeInstrumentoDeCredito;
			}
			set
			{
				if ((this._IdTipoDeInstrumentoDeCredito != value))
				{
					if (this._TipoDeInstrumentoDeCredito.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoDeInstrumentoDeCredito = value;
					this.SendPropertyChanged("IdTipoDeInstrumentoDeCredito");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Subvencao", DbType="Bit")]
		public System.Nullable<bool> Subvencao
		{
			get
			{
				return this._Subvencao;
			}
			set
			{
				if ((this._Subvencao != value))
				{
					this.SendPropertyChanging();
					this._Subvencao = value;
					this.SendPropertyChanged("Subvencao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AstecSeraFinanciado", DbType="Bit")]
		public System.Nullable<bool> AstecSeraFinanciado
		{
			get
			{
				return this._AstecSeraFinanciado;
			}
			set
			{
				if ((this._AstecSeraFinanciado != value))
				{
					this.SendPropertyChanging();
					this._AstecSeraFinanciado = value;
					this.SendPropertyChanged("AstecSeraFinanciado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_OrcamentoPadrao", DbType="Bit")]
		public System.Nullable<bool> OrcamentoPadrao
		{
			get
			{
				return this._OrcamentoPadrao;
			}
			set
			{
				if ((this._OrcamentoPadrao != value))
				{
					this.SendPropertyChanging();
					this._OrcamentoPadrao = value;
					this.SendPropertyChanged("OrcamentoPadrao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ObservacaoParaContratacao", DbType="VarChar(MAX)")]
		public string ObservacaoParaContratacao
		{
			get
			{
				return this._ObservacaoParaContratacao;
			}
			set
			{
				if ((this._ObservacaoParaContratacao != value))
				{
					this.SendPropertyChanging();
					this._ObservacaoParaContratacao = value;
					this.SendPropertyChanged("ObservacaoParaContratacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ObservacaoParaAtualizacaoDoCadastro", DbType="VarChar(MAX)")]
		public string ObservacaoParaAtualizacaoDoCadastro
		{
			get
			{
				return this._ObservacaoParaAtualizacaoDoCadastro;
			}
			set
			{
				if ((this._ObservacaoParaAtualizacaoDoCadastro != value))
				{
					this.SendPropertyChanging();
					this._ObservacaoParaAtualizacaoDoCadastro = value;
					this.SendPropertyChanged("ObservacaoParaAtualizacaoDoCadastro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_SistemaDeProducaoOcultado", DbType="Bit")]
		public System.Nullable<bool> SistemaDeProducaoOcultado
		{
			get
			{
				return this._SistemaDeProducaoOcultado;
			}
			set
			{
				if ((this._SistemaDeProducaoOcultado != value))
				{
					this.SendPropertyChanging();
					this._SistemaDeProducaoOcultado = value;
					this.SendPropertyChanged("SistemaDeProducaoOcultado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorDaColheita", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> ValorDaColheita
		{
			get
			{
				return this._ValorDaColheita;
			}
			set
			{
				if ((this._ValorDaColheita != value))
				{
					this.SendPropertyChanging();
					this._ValorDaColheita = value;
					this.SendPropertyChanged("ValorDaColheita");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ProdutividadeEsperadaOcultado", DbType="Bit")]
		public System.Nullable<bool> ProdutividadeEsperadaOcultado
		{
			get
			{
				return this._ProdutividadeEsperadaOcultado;
			}
			set
			{
				if ((this._ProdutividadeEsperadaOcultado != value))
				{
					this.SendPropertyChanging();
					this._ProdutividadeEsperadaOcultado = value;
					this.SendPropertyChanged("ProdutividadeEsperadaOcultado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorOrcado", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorOrcado
		{
			get
			{
				return this._ValorOrcado;
			}
			set
			{
				if ((this._ValorOrcado != value))
				{
					this.SendPropertyChanging();
					this._ValorOrcado = value;
					this.SendPropertyChanged("ValorOrcado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorDoRecursoProprio", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorDoRecursoProprio
		{
			get
			{
				return this._ValorDoRecursoProprio;
			}
			set
			{
				if ((this._ValorDoRecursoProprio != value))
				{
					this.SendPropertyChanging();
					this._ValorDoRecursoProprio = value;
					this.SendPropertyChanged("ValorDoRecursoProprio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PeriodicidadeDasParcelas", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_QuantidadeUnidadeMedidaOcultado", DbType="Bit")]
		public System.Nullable<bool> QuantidadeUnidadeMedidaOcultado
		{
			get
			{
				return this._QuantidadeUnidadeMedidaOcultado;
			}
			set
			{
				if ((this._QuantidadeUnidadeMedidaOcultado != value))
				{
					this.SendPropertyChanging();
					this._QuantidadeUnidadeMedidaOcultado = value;
					this.SendPropertyChanged("QuantidadeUnidadeMedidaOcultado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DescricaoDoPenhor", DbType="VarChar(MAX)")]
		public string DescricaoDoPenhor
		{
			get
			{
				return this._DescricaoDoPenhor;
			}
			set
			{
				if ((this._DescricaoDoPenhor != value))
				{
					this.SendPropertyChanging();
					this._DescricaoDoPenhor = value;
					this.SendPropertyChanged("DescricaoDoPenhor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_CodigoDoCroqui", DbType="Int")]
		public System.Nullable<int> CodigoDoCroqui
		{
			get
			{
				return this._CodigoDoCroqui;
			}
			set
			{
				if ((this._CodigoDoCroqui != value))
				{
					this.SendPropertyChanging();
					this._CodigoDoCroqui = value;
					this.SendPropertyChanged("CodigoDoCroqui");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdEmpreendimento", DbType="Int")]
		public System.Nullable<int> IdEmpreendimento
		{
			get
			{
				return this._IdEmpreendimento;
			}
			set
			{
				if ((this._IdEmpreendimento != value))
				{
					if (this._Empreendimento.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEmpreendimento = value;
					this.SendPropertyChanged("IdEmpreendimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorDaAstec", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorDaAstec
		{
			get
			{
				return this._ValorDaAstec;
			}
			set
			{
				if ((this._ValorDaAstec != value))
				{
					this.SendPropertyChanging();
					this._ValorDaAstec = value;
					this.SendPropertyChanged("ValorDaAstec");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ParecerParaSobreposicaoDeArea", DbType="VarChar(MAX)")]
		public string ParecerParaSobreposicaoDeArea
		{
			get
			{
				return this._ParecerParaSobreposicaoDeArea;
			}
			set
			{
				if ((this._ParecerParaSobreposicaoDeArea != value))
				{
					this.SendPropertyChanging();
					this._ParecerParaSobreposicaoDeArea = value;
					this.SendPropertyChanged("ParecerParaSobreposicaoDeArea");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PassivelDeRenovacaoSimplificada", DbType="Int NOT NULL")]
		public int PassivelDeRenovacaoSimplificada
		{
			get
			{
				return this._PassivelDeRenovacaoSimplificada;
			}
			set
			{
				if ((this._PassivelDeRenovacaoSimplificada != value))
				{
					this.SendPropertyChanging();
					this._PassivelDeRenovacaoSimplificada = value;
					this.SendPropertyChanged("PassivelDeRenovacaoSimplificada");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_RecomendacaoDeInsumoOcultado", DbType="Bit")]
		public System.Nullable<bool> RecomendacaoDeInsumoOcultado
		{
			get
			{
				return this._RecomendacaoDeInsumoOcultado;
			}
			set
			{
				if ((this._RecomendacaoDeInsumoOcultado != value))
				{
					this.SendPropertyChanging();
					this._RecomendacaoDeInsumoOcultado = value;
					this.SendPropertyChanged("RecomendacaoDeInsumoOcultado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PrimeiraParcelaDeVencimento", DbType="Date")]
		public System.Nullable<System.DateTime> PrimeiraParcelaDeVencimento
		{
			get
			{
				return this._PrimeiraParcelaDeVencimento;
			}
			set
			{
				if ((this._PrimeiraParcelaDeVencimento != value))
				{
					this.SendPropertyChanging();
					this._PrimeiraParcelaDeVencimento = value;
					this.SendPropertyChanged("PrimeiraParcelaDeVencimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_AnaliseCoordenador", Storage="_AnaliseCoordenador", ThisKey="IdProposta", OtherKey="IdAnaliseSureg", IsUnique=true, IsForeignKey=false)]
		public AnaliseCoordenador AnaliseCoordenador
		{
			get
			{
				return this._AnaliseCoordenador.Entity;
			}
			set
			{
				AnaliseCoordenador previousValue = this._AnaliseCoordenador.Entity;
				if (((previousValue != value) 
							|| (this._AnaliseCoordenador.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AnaliseCoordenador.Entity = null;
						previousValue.AnaliseSureg = null;
					}
					this._AnaliseCoordenador.Entity = value;
					if ((value != null))
					{
						value.AnaliseSureg = this;
					}
					this.SendPropertyChanged("AnaliseCoordenador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_AnaliseSuregAnexo", Storage="_AnaliseSuregAnexos", ThisKey="IdProposta", OtherKey="IdAnaliseSureg")]
		public EntitySet<AnaliseSuregAnexo> AnaliseSuregAnexos
		{
			get
			{
				return this._AnaliseSuregAnexos;
			}
			set
			{
				this._AnaliseSuregAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_AnaliseSuregSistemaDeProducao", Storage="_AnaliseSuregSistemaDeProducaos", ThisKey="IdProposta", OtherKey="IdAnaliseSureg")]
		public EntitySet<AnaliseSuregSistemaDeProducao> AnaliseSuregSistemaDeProducaos
		{
			get
			{
				return this._AnaliseSuregSistemaDeProducaos;
			}
			set
			{
				this._AnaliseSuregSistemaDeProducaos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_Assinante", Storage="_Assinantes", ThisKey="IdProposta", OtherKey="IdAnaliseSureg")]
		public EntitySet<Assinante> Assinantes
		{
			get
			{
				return this._Assinantes;
			}
			set
			{
				this._Assinantes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_CapacidadeDePagamento", Storage="_CapacidadeDePagamentos", ThisKey="IdProposta", OtherKey="IdAnaliseSureg")]
		public EntitySet<CapacidadeDePagamento> CapacidadeDePagamentos
		{
			get
			{
				return this._CapacidadeDePagamentos;
			}
			set
			{
				this._CapacidadeDePagamentos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_HistoricoAnaliseSureg", Storage="_HistoricoAnaliseSuregs", ThisKey="IdProposta", OtherKey="IdAnaliseSureg")]
		public EntitySet<HistoricoAnaliseSureg> HistoricoAnaliseSuregs
		{
			get
			{
				return this._HistoricoAnaliseSuregs;
			}
			set
			{
				this._HistoricoAnaliseSuregs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_HistoricoCapacidadeDePagamento", Storage="_HistoricoCapacidadeDePagamentos", ThisKey="IdProposta", OtherKey="IdAnaliseSureg")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_MotivoDeDevolucaoDaAnaliseSureg", Storage="_MotivoDeDevolucaoDaAnaliseSuregs", ThisKey="IdProposta", OtherKey="IdAnaliseSureg")]
		public EntitySet<MotivoDeDevolucaoDaAnaliseSureg> MotivoDeDevolucaoDaAnaliseSuregs
		{
			get
			{
				return this._MotivoDeDevolucaoDaAnaliseSuregs;
			}
			set
			{
				this._MotivoDeDevolucaoDaAnaliseSuregs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_ParcelaDeVencimento", Storage="_ParcelaDeVencimentos", ThisKey="IdProposta", OtherKey="IdAnaliseSureg")]
		public EntitySet<ParcelaDeVencimento> ParcelaDeVencimentos
		{
			get
			{
				return this._ParcelaDeVencimentos;
			}
			set
			{
				this._ParcelaDeVencimentos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseSureg", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.AnaliseSuregs.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregs.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Empreendimento_AnaliseSureg", Storage="_Empreendimento", ThisKey="IdEmpreendimento", OtherKey="Id", IsForeignKey=true)]
		public Empreendimento Empreendimento
		{
			get
			{
				return this._Empreendimento.Entity;
			}
			set
			{
				Empreendimento previousValue = this._Empreendimento.Entity;
				if (((previousValue != value) 
							|| (this._Empreendimento.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Empreendimento.Entity = null;
						previousValue.AnaliseSuregs.Remove(this);
					}
					this._Empreendimento.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregs.Add(this);
						this._IdEmpreendimento = value.Id;
					}
					else
					{
						this._IdEmpreendimento = default(Nullable<int>);
					}
					this.SendPropertyChanged("Empreendimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseTecnica_AnaliseSureg", Storage="_HistoricoAnaliseTecnica", ThisKey="IdHistoricoAnaliseTecnica", OtherKey="Id", IsForeignKey=true)]
		public HistoricoAnaliseTecnica HistoricoAnaliseTecnica
		{
			get
			{
				return this._HistoricoAnaliseTecnica.Entity;
			}
			set
			{
				HistoricoAnaliseTecnica previousValue = this._HistoricoAnaliseTecnica.Entity;
				if (((previousValue != value) 
							|| (this._HistoricoAnaliseTecnica.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HistoricoAnaliseTecnica.Entity = null;
						previousValue.AnaliseSuregs.Remove(this);
					}
					this._HistoricoAnaliseTecnica.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregs.Add(this);
						this._IdHistoricoAnaliseTecnica = value.Id;
					}
					else
					{
						this._IdHistoricoAnaliseTecnica = default(Nullable<int>);
					}
					this.SendPropertyChanged("HistoricoAnaliseTecnica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_AnaliseSureg", Storage="_HistoricoProposta", ThisKey="IdHistoricoProposta", OtherKey="Id", IsForeignKey=true)]
		public HistoricoProposta HistoricoProposta
		{
			get
			{
				return this._HistoricoProposta.Entity;
			}
			set
			{
				HistoricoProposta previousValue = this._HistoricoProposta.Entity;
				if (((previousValue != value) 
							|| (this._HistoricoProposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HistoricoProposta.Entity = null;
						previousValue.AnaliseSuregs.Remove(this);
					}
					this._HistoricoProposta.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregs.Add(this);
						this._IdHistoricoProposta = value.Id;
					}
					else
					{
						this._IdHistoricoProposta = default(Nullable<int>);
					}
					this.SendPropertyChanged("HistoricoProposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_AnaliseSureg", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Proposta.Entity = null;
						previousValue.AnaliseSureg = null;
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.AnaliseSureg = this;
						this._IdProposta = value.Id;
					}
					else
					{
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeInstrumentoDeCredito_AnaliseSureg", Storage="_TipoDeInstrumentoDeCredito", ThisKey="IdTipoDeInstrumentoDeCredito", OtherKey="Id", IsForeignKey=true)]
		public TipoDeInstrumentoDeCredito TipoDeInstrumentoDeCredito
		{
			get
			{
				return this._TipoDeInstrumentoDeCredito.Entity;
			}
			set
			{
				TipoDeInstrumentoDeCredito previousValue = this._TipoDeInstrumentoDeCredito.Entity;
				if (((previousValue != value) 
							|| (this._TipoDeInstrumentoDeCredito.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoDeInstrumentoDeCredito.Entity = null;
						previousValue.AnaliseSuregs.Remove(this);
					}
					this._TipoDeInstrumentoDeCredito.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregs.Add(this);
						this._IdTipoDeInstrumentoDeCredito = value.Id;
					}
					else
					{
						this._IdTipoDeInstrumentoDeCredito = default(Nullable<int>);
					}
					this.SendPropertyChanged("TipoDeInstrumentoDeCredito");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeSeguro_AnaliseSureg", Storage="_TipoDeSeguro", ThisKey="IdTipoDeSeguro", OtherKey="Id", IsForeignKey=true)]
		public TipoDeSeguro TipoDeSeguro
		{
			get
			{
				return this._TipoDeSeguro.Entity;
			}
			set
			{
				TipoDeSeguro previousValue = this._TipoDeSeguro.Entity;
				if (((previousValue != value) 
							|| (this._TipoDeSeguro.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoDeSeguro.Entity = null;
						previousValue.AnaliseSuregs.Remove(this);
					}
					this._TipoDeSeguro.Entity = value;
					if ((value != null))
					{
						value.AnaliseSuregs.Add(this);
						this._IdTipoDeSeguro = value.Id;
					}
					else
					{
						this._IdTipoDeSeguro = default(Nullable<int>);
					}
					this.SendPropertyChanged("TipoDeSeguro");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_AnaliseSuregAnexos(AnaliseSuregAnexo entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = this;
		}
		
		private void detach_AnaliseSuregAnexos(AnaliseSuregAnexo entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = null;
		}
		
		private void attach_AnaliseSuregSistemaDeProducaos(AnaliseSuregSistemaDeProducao entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = this;
		}
		
		private void detach_AnaliseSuregSistemaDeProducaos(AnaliseSuregSistemaDeProducao entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = null;
		}
		
		private void attach_Assinantes(Assinante entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = this;
		}
		
		private void detach_Assinantes(Assinante entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = null;
		}
		
		private void attach_CapacidadeDePagamentos(CapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = this;
		}
		
		private void detach_CapacidadeDePagamentos(CapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = null;
		}
		
		private void attach_HistoricoAnaliseSuregs(HistoricoAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = this;
		}
		
		private void detach_HistoricoAnaliseSuregs(HistoricoAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = null;
		}
		
		private void attach_HistoricoCapacidadeDePagamentos(HistoricoCapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = this;
		}
		
		private void detach_HistoricoCapacidadeDePagamentos(HistoricoCapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = null;
		}
		
		private void attach_MotivoDeDevolucaoDaAnaliseSuregs(MotivoDeDevolucaoDaAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = this;
		}
		
		private void detach_MotivoDeDevolucaoDaAnaliseSuregs(MotivoDeDevolucaoDaAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = null;
		}
		
		private void attach_ParcelaDeVencimentos(ParcelaDeVencimento entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = this;
		}
		
		private void detach_ParcelaDeVencimentos(ParcelaDeVencimento entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseSureg = null;
		}
	}
}
