namespace TelroZa.Context
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoEmprestimo")]
	[global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(TipoEmprestimoMetadata))]
	public class TipoEmprestimo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Descricao;
		
		private bool _JurosAnual;
		
		private decimal _Juros;
		
		private decimal _JurosInadimplencia;
		
		private int _Prazo;
		
		private System.Nullable<int> _IdIndexadorJuros;
		
		private bool _Ativo;
		
		private bool _Excluido;
		
		private bool _NecessitaAutorizacaoPagamentoInsumos;
		
		private bool _UsadoNoCadastroDeProdutividade;
		
		private bool _PodeAcionarProagro;
		
		private int _TipoDeRecurso;
		
		private string _Codigo;
		
		private int _TipoDeRecursoParaApresentacaoNaContratacao;
		
		private bool _SolicitarCultura;
		
		private bool _SolicitarAnaliseTecnica;
		
		private bool _BndesPessoaJuridica;
		
		private bool _Pronamp;
		
		private bool _Pronaf;
		
		private bool _RenovacaoSimplificada;
		
		private bool _ValidarRegraDoMcr;
		
		private bool _JurosLivre;
		
		private System.Nullable<decimal> _JurosMinimo;
		
		private bool _MonitorarPrazoParaLiberarOperacao;
		
		private bool _PodeAutomatizar;
		
		private bool _DeveEnviarEmailParaAutomacao;
		
		private bool _CedulaDeProdutorRuralJuridica;
		
		private string _Composicao;

		private int _TipoDeOperacao;

		private System.Nullable<int> _Enquadramento;

		private System.Nullable<int> _FinalidadeDoTipoDeEmprestimo;
		
		private EntitySet<AnexoNecessarioTipoEmprestimo> _AnexoNecessarioTipoEmprestimos;
		
		private EntitySet<CodigoDeExcecaoPelaCultura> _CodigoDeExcecaoPelaCulturas;

		private EntitySet<DeclaracaoVinculada> _DeclaracaoVinculadas;

		private EntitySet<Finalidade> _Finalidades;

		private EntitySet<FonteDeRecursoTipoEmprestimo> _FonteDeRecursoTipoEmprestimos;

		private EntitySet<Proposta> _Propostas;

		private EntityRef<IndexadorJuro> _IndexadorJuro;

		public TipoEmprestimo()
		{
			this._AnexoNecessarioTipoEmprestimos = new EntitySet<AnexoNecessarioTipoEmprestimo>(new Action<AnexoNecessarioTipoEmprestimo>(this.attach_AnexoNecessarioTipoEmprestimos), new Action<AnexoNecessarioTipoEmprestimo>(this.detach_AnexoNecessarioTipoEmprestimos));
			this._CodigoDeExcecaoPelaCulturas = new EntitySet<CodigoDeExcecaoPelaCultura>(new Action<CodigoDeExcecaoPelaCultura>(this.attach_CodigoDeExcecaoPelaCulturas), new Action<CodigoDeExcecaoPelaCultura>(this.detach_CodigoDeExcecaoPelaCulturas));

			this._DeclaracaoVinculadas = new EntitySet<DeclaracaoVinculada>(new Action<DeclaracaoVinculada>(this.attach_DeclaracaoVinculadas), new Action<DeclaracaoVinculada>(this.detach_DeclaracaoVinculadas));

			this._Finalidades = new EntitySet<Finalidade>(new Action<Finalidade>(this.attach_Finalidades), new Action<Finalidade>(this.detach_Finalidades));

			this._FonteDeRecursoTipoEmprestimos = new EntitySet<FonteDeRecursoTipoEmprestimo>(new Action<FonteDeRecursoTipoEmprestimo>(this.attach_FonteDeRecursoTipoEmprestimos), new Action<FonteDeRecursoTipoEmprestimo>(this.detach_FonteDeRecursoTipoEmprestimos));

			this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));

			this._IndexadorJuro = default(EntityRef<IndexadorJuro>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descricao", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Descricao
		{
			get
			{
				return this._Descricao;
			}
			set
			{
				if ((this._Descricao != value))
				{
					this.SendPropertyChanging();
					this._Descricao = value;
					this.SendPropertyChanged("Descricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JurosAnual", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool JurosAnual
		{
			get
			{
				return this._JurosAnual;
			}
			set
			{
				if ((this._JurosAnual != value))
				{
					this.SendPropertyChanging();
					this._JurosAnual = value;
					this.SendPropertyChanged("JurosAnual");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Juros", DbType="Decimal(18,2) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JurosInadimplencia", DbType="Decimal(18,2) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal JurosInadimplencia
		{
			get
			{
				return this._JurosInadimplencia;
			}
			set
			{
				if ((this._JurosInadimplencia != value))
				{
					this.SendPropertyChanging();
					this._JurosInadimplencia = value;
					this.SendPropertyChanged("JurosInadimplencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Prazo", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Prazo
		{
			get
			{
				return this._Prazo;
			}
			set
			{
				if ((this._Prazo != value))
				{
					this.SendPropertyChanging();
					this._Prazo = value;
					this.SendPropertyChanged("Prazo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdIndexadorJuros", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdIndexadorJuros
		{
			get
			{
				return this._IdIndexadorJuros;
			}
			set
			{
				if ((this._IdIndexadorJuros != value))
				{
					if (this._IndexadorJuro.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdIndexadorJuros = value;
					this.SendPropertyChanged("IdIndexadorJuros");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ativo", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Ativo
		{
			get
			{
				return this._Ativo;
			}
			set
			{
				if ((this._Ativo != value))
				{
					this.SendPropertyChanging();
					this._Ativo = value;
					this.SendPropertyChanged("Ativo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Excluido", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Excluido
		{
			get
			{
				return this._Excluido;
			}
			set
			{
				if ((this._Excluido != value))
				{
					this.SendPropertyChanging();
					this._Excluido = value;
					this.SendPropertyChanged("Excluido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NecessitaAutorizacaoPagamentoInsumos", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool NecessitaAutorizacaoPagamentoInsumos
		{
			get
			{
				return this._NecessitaAutorizacaoPagamentoInsumos;
			}
			set
			{
				if ((this._NecessitaAutorizacaoPagamentoInsumos != value))
				{
					this.SendPropertyChanging();
					this._NecessitaAutorizacaoPagamentoInsumos = value;
					this.SendPropertyChanged("NecessitaAutorizacaoPagamentoInsumos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsadoNoCadastroDeProdutividade", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UsadoNoCadastroDeProdutividade
		{
			get
			{
				return this._UsadoNoCadastroDeProdutividade;
			}
			set
			{
				if ((this._UsadoNoCadastroDeProdutividade != value))
				{
					this.SendPropertyChanging();
					this._UsadoNoCadastroDeProdutividade = value;
					this.SendPropertyChanged("UsadoNoCadastroDeProdutividade");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PodeAcionarProagro", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PodeAcionarProagro
		{
			get
			{
				return this._PodeAcionarProagro;
			}
			set
			{
				if ((this._PodeAcionarProagro != value))
				{
					this.SendPropertyChanging();
					this._PodeAcionarProagro = value;
					this.SendPropertyChanged("PodeAcionarProagro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoDeRecurso", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int TipoDeRecurso
		{
			get
			{
				return this._TipoDeRecurso;
			}
			set
			{
				if ((this._TipoDeRecurso != value))
				{
					this.SendPropertyChanging();
					this._TipoDeRecurso = value;
					this.SendPropertyChanged("TipoDeRecurso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codigo", DbType="VarChar(4)", UpdateCheck=UpdateCheck.Never)]
		public string Codigo
		{
			get
			{
				return this._Codigo;
			}
			set
			{
				if ((this._Codigo != value))
				{
					this.SendPropertyChanging();
					this._Codigo = value;
					this.SendPropertyChanged("Codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoDeRecursoParaApresentacaoNaContratacao", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int TipoDeRecursoParaApresentacaoNaContratacao
		{
			get
			{
				return this._TipoDeRecursoParaApresentacaoNaContratacao;
			}
			set
			{
				if ((this._TipoDeRecursoParaApresentacaoNaContratacao != value))
				{
					this.SendPropertyChanging();
					this._TipoDeRecursoParaApresentacaoNaContratacao = value;
					this.SendPropertyChanged("TipoDeRecursoParaApresentacaoNaContratacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SolicitarCultura", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SolicitarCultura
		{
			get
			{
				return this._SolicitarCultura;
			}
			set
			{
				if ((this._SolicitarCultura != value))
				{
					this.SendPropertyChanging();
					this._SolicitarCultura = value;
					this.SendPropertyChanged("SolicitarCultura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SolicitarAnaliseTecnica", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SolicitarAnaliseTecnica
		{
			get
			{
				return this._SolicitarAnaliseTecnica;
			}
			set
			{
				if ((this._SolicitarAnaliseTecnica != value))
				{
					this.SendPropertyChanging();
					this._SolicitarAnaliseTecnica = value;
					this.SendPropertyChanged("SolicitarAnaliseTecnica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BndesPessoaJuridica", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool BndesPessoaJuridica
		{
			get
			{
				return this._BndesPessoaJuridica;
			}
			set
			{
				if ((this._BndesPessoaJuridica != value))
				{
					this.SendPropertyChanging();
					this._BndesPessoaJuridica = value;
					this.SendPropertyChanged("BndesPessoaJuridica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pronamp", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Pronamp
		{
			get
			{
				return this._Pronamp;
			}
			set
			{
				if ((this._Pronamp != value))
				{
					this.SendPropertyChanging();
					this._Pronamp = value;
					this.SendPropertyChanged("Pronamp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pronaf", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Pronaf
		{
			get
			{
				return this._Pronaf;
			}
			set
			{
				if ((this._Pronaf != value))
				{
					this.SendPropertyChanging();
					this._Pronaf = value;
					this.SendPropertyChanged("Pronaf");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RenovacaoSimplificada", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RenovacaoSimplificada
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValidarRegraDoMcr", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ValidarRegraDoMcr
		{
			get
			{
				return this._ValidarRegraDoMcr;
			}
			set
			{
				if ((this._ValidarRegraDoMcr != value))
				{
					this.SendPropertyChanging();
					this._ValidarRegraDoMcr = value;
					this.SendPropertyChanged("ValidarRegraDoMcr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JurosLivre", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool JurosLivre
		{
			get
			{
				return this._JurosLivre;
			}
			set
			{
				if ((this._JurosLivre != value))
				{
					this.SendPropertyChanging();
					this._JurosLivre = value;
					this.SendPropertyChanged("JurosLivre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JurosMinimo", DbType="Decimal(18,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> JurosMinimo
		{
			get
			{
				return this._JurosMinimo;
			}
			set
			{
				if ((this._JurosMinimo != value))
				{
					this.SendPropertyChanging();
					this._JurosMinimo = value;
					this.SendPropertyChanged("JurosMinimo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonitorarPrazoParaLiberarOperacao", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool MonitorarPrazoParaLiberarOperacao
		{
			get
			{
				return this._MonitorarPrazoParaLiberarOperacao;
			}
			set
			{
				if ((this._MonitorarPrazoParaLiberarOperacao != value))
				{
					this.SendPropertyChanging();
					this._MonitorarPrazoParaLiberarOperacao = value;
					this.SendPropertyChanged("MonitorarPrazoParaLiberarOperacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PodeAutomatizar", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PodeAutomatizar
		{
			get
			{
				return this._PodeAutomatizar;
			}
			set
			{
				if ((this._PodeAutomatizar != value))
				{
					this.SendPropertyChanging();
					this._PodeAutomatizar = value;
					this.SendPropertyChanged("PodeAutomatizar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeveEnviarEmailParaAutomacao", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool DeveEnviarEmailParaAutomacao
		{
			get
			{
				return this._DeveEnviarEmailParaAutomacao;
			}
			set
			{
				if ((this._DeveEnviarEmailParaAutomacao != value))
				{
					this.SendPropertyChanging();
					this._DeveEnviarEmailParaAutomacao = value;
					this.SendPropertyChanged("DeveEnviarEmailParaAutomacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CedulaDeProdutorRuralJuridica", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CedulaDeProdutorRuralJuridica
		{
			get
			{
				return this._CedulaDeProdutorRuralJuridica;
			}
			set
			{
				if ((this._CedulaDeProdutorRuralJuridica != value))
				{
					this.SendPropertyChanging();
					this._CedulaDeProdutorRuralJuridica = value;
					this.SendPropertyChanged("CedulaDeProdutorRuralJuridica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Composicao", DbType="VarChar(3)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoEmprestimo_AnexoNecessarioTipoEmprestimo", Storage="_AnexoNecessarioTipoEmprestimos", ThisKey="Id", OtherKey="IdTipoEmprestimo")]
		public EntitySet<AnexoNecessarioTipoEmprestimo> AnexoNecessarioTipoEmprestimos
		{
			get
			{
				return this._AnexoNecessarioTipoEmprestimos;
			}
			set
			{
				this._AnexoNecessarioTipoEmprestimos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoEmprestimo_CodigoDeExcecaoPelaCultura", Storage="_CodigoDeExcecaoPelaCulturas", ThisKey="Id", OtherKey="IdTipoDeEmprestimo")]
		public EntitySet<CodigoDeExcecaoPelaCultura> CodigoDeExcecaoPelaCulturas
		{
			get
			{
				return this._CodigoDeExcecaoPelaCulturas;
			}
			set
			{
				this._CodigoDeExcecaoPelaCulturas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoEmprestimo_DeclaracaoVinculada", Storage="_DeclaracaoVinculadas", ThisKey="Id", OtherKey="IdTipoEmprestimo")]
		public EntitySet<DeclaracaoVinculada> DeclaracaoVinculadas
		{
			get
			{
				return this._DeclaracaoVinculadas;
			}
			set
			{
				this._DeclaracaoVinculadas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoEmprestimo_Finalidade", Storage="_Finalidades", ThisKey="Id", OtherKey="IdTipoEmprestimo")]
		public EntitySet<Finalidade> Finalidades
		{
			get
			{
				return this._Finalidades;
			}
			set
			{
				this._Finalidades.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoEmprestimo_FonteDeRecursoTipoEmprestimo", Storage="_FonteDeRecursoTipoEmprestimos", ThisKey="Id", OtherKey="IdTipoEmprestimo")]
		public EntitySet<FonteDeRecursoTipoEmprestimo> FonteDeRecursoTipoEmprestimos
		{
			get
			{
				return this._FonteDeRecursoTipoEmprestimos;
			}
			set
			{
				this._FonteDeRecursoTipoEmprestimos.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoEmprestimo_Proposta", Storage="_Propostas", ThisKey="Id", OtherKey="IdTipoEmprestimo")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="IndexadorJuro_TipoEmprestimo", Storage="_IndexadorJuro", ThisKey="IdIndexadorJuros", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.TipoEmprestimos.Remove(this);
					}
					this._IndexadorJuro.Entity = value;
					if ((value != null))
					{
						value.TipoEmprestimos.Add(this);
						this._IdIndexadorJuros = value.Id;
					}
					else
					{
						this._IdIndexadorJuros = default(Nullable<int>);
					}
					this.SendPropertyChanged("IndexadorJuro");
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

		private void attach_AnexoNecessarioTipoEmprestimos(AnexoNecessarioTipoEmprestimo entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = this;
		}
		
		private void detach_AnexoNecessarioTipoEmprestimos(AnexoNecessarioTipoEmprestimo entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = null;
		}
		
		private void attach_CodigoDeExcecaoPelaCulturas(CodigoDeExcecaoPelaCultura entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = this;
		}
		
		private void detach_CodigoDeExcecaoPelaCulturas(CodigoDeExcecaoPelaCultura entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = null;
		}
		
		private void attach_DeclaracaoVinculadas(DeclaracaoVinculada entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = this;
		}
		
		private void detach_DeclaracaoVinculadas(DeclaracaoVinculada entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = null;
		}

		private void attach_Finalidades(Finalidade entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = this;
		}

		private void detach_Finalidades(Finalidade entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = null;
		}

		private void attach_FonteDeRecursoTipoEmprestimos(FonteDeRecursoTipoEmprestimo entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = this;
		}

		private void detach_FonteDeRecursoTipoEmprestimos(FonteDeRecursoTipoEmprestimo entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = null;
		}

		private void attach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = this;
		}
		
		private void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoEmprestimo = null;
		}

		public bool Bndes { get { return this.TipoDeOperacao == 0; } }

		public bool CedulaDeProdutorRural { get { return this.TipoDeOperacao == 3; } }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TipoDeOperacao", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
		public int TipoDeOperacao
		{
			get
			{
				return this._TipoDeOperacao;
			}
			set
			{
				if ((this._TipoDeOperacao != value))
				{
					this.SendPropertyChanging();
					this._TipoDeOperacao = value;
					this.SendPropertyChanged("TipoDeOperacao");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Enquadramento", DbType = "Int NULL", UpdateCheck = UpdateCheck.Never)]
		public Nullable<int> Enquadramento
		{
			get
			{
				return this._Enquadramento;
			}
			set
			{
				if ((this._Enquadramento != value))
				{
					this.SendPropertyChanging();
					this._Enquadramento = value;
					this.SendPropertyChanged("Enquadramento");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FinalidadeDoTipoDeEmprestimo", DbType = "Int NULL", UpdateCheck = UpdateCheck.Never)]
		public Nullable<int> FinalidadeDoTipoDeEmprestimo
		{
			get
			{
				return this._FinalidadeDoTipoDeEmprestimo;
			}
			set
			{
				if ((this._FinalidadeDoTipoDeEmprestimo != value))
				{
					this.SendPropertyChanging();
					this._FinalidadeDoTipoDeEmprestimo = value;
					this.SendPropertyChanged("FinalidadeDoTipoDeEmprestimo");
				}
			}
		}
	}
}
#pragma warning restore 1591
