namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Anexo")]
	public partial class Anexo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _IdUsuarioQueSubstituiuAnexo;
		
		private System.Nullable<int> _IdAnexoNecessario;
		
		private System.Nullable<int> _IdAssociado;
		
		private System.Nullable<int> _IdTecnicoAgronomo;
		
		private System.Nullable<int> _IdColaboradorCorroborouVencimento;
		
		private System.Nullable<int> _IdAnexo;
		
		private System.Nullable<int> _IdAnaliseTecnicaMatricula;
		
		private System.Nullable<int> _IdCategoriaDoAnexo;
		
		private string _NomeArquivo;
		
		private string _ContentType;
		
		private System.DateTime _DataCriacao;
		
		private System.Nullable<System.DateTime> _DataDeSubstituicao;
		
		private System.Nullable<System.DateTime> _DataEmissao;
		
		private System.Nullable<System.DateTime> _DataVencimento;
		
		private string _JustificativaBacenVencido;
		
		private EntitySet<Anexo> _Anexos;
		
		private EntitySet<AnaliseCelulaDigitacaoAnexo> _AnaliseCelulaDigitacaoAnexos;
		
		private EntitySet<AnexoDoSeguroProagro> _AnexoDoSeguroProagros;
		
		private EntitySet<Resposta> _Respostas;
		
		private EntitySet<ProagroReenvioSumulaAnexo> _ProagroReenvioSumulaAnexos;
		
		private EntitySet<HistoricoAnaliseTecnicaAnexo> _HistoricoAnaliseTecnicaAnexos;
		
		private EntitySet<AnaliseSuregAnexo> _AnaliseSuregAnexos;
		
		private EntitySet<AnaliseTecnicaAnexo> _AnaliseTecnicaAnexos;
		
		private EntitySet<AnexoDaPrePropostaDoLojista> _AnexoDaPrePropostaDoLojistas;
		
		private EntitySet<ParecerDoAnexoDoDossie> _ParecerDoAnexoDoDossies;
		
		private EntitySet<ProagroLaudoAssinadoAnexo> _ProagroLaudoAssinadoAnexos;
		
		private EntitySet<ProagroSumulaAnexo> _ProagroSumulaAnexos;
		
		private EntitySet<PropostaAnexo> _PropostaAnexos;
		
		private EntitySet<PendenciaAnexo> _PendenciaAnexos;
		
		private EntitySet<AnexoSuprimido> _AnexoSuprimidos;
		
		private EntitySet<DocumentoDaFormalizacaoAnexo> _DocumentoDaFormalizacaoAnexos;
		
		private EntitySet<HistoricoAnaliseSuregAnexo> _HistoricoAnaliseSuregAnexos;
		
		private EntitySet<ProagroSolicitacaoDesistenciaAnexo> _ProagroSolicitacaoDesistenciaAnexos;
		
		private EntitySet<ProagroAnexo> _ProagroAnexos;
		
		private EntitySet<ParecerDoAnexoDoRecursoLiberado> _ParecerDoAnexoDoRecursoLiberados;
		
		private EntitySet<HistoricoKitAnexo> _HistoricoKitAnexos;
		
		private EntitySet<HistoricoPropostaAnexo> _HistoricoPropostaAnexos;
		
		private EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde> _ApontamentoDaSegundaAnaliseNaGopBndes;
		
		private EntitySet<RevendaAnexo> _RevendaAnexos;
		
		private EntitySet<AnexoDaMatricula> _AnexosDaMatricula;
		
		private EntitySet<AnexoPreFormalisticaBnde> _AnexoPreFormalisticaBndes;
		
		private EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde> _ApontamentoDaPrimeiraAnaliseNaGopBndes;
		
		private EntitySet<ProagroAnaliseFinalSolicitacaoAnexo> _ProagroAnaliseFinalSolicitacaoAnexos;
		
		private EntitySet<KitAnexo> _KitAnexos;
		
		private EntityRef<Anexo> _Anexo1;
		
		private EntityRef<AnexoNecessario> _AnexoNecessario;
		
		private EntityRef<Associado> _Associado;
		
		private EntityRef<TecnicoAgronomo> _TecnicoAgronomo;
		
		private EntityRef<AnaliseTecnicaMatricula> _AnaliseTecnicaMatricula;
		
		private EntityRef<Arquivo> _Arquivo;
		
		public Anexo()
		{
			this._Anexos = new EntitySet<Anexo>(new Action<Anexo>(this.attach_Anexos), new Action<Anexo>(this.detach_Anexos));
			this._AnaliseCelulaDigitacaoAnexos = new EntitySet<AnaliseCelulaDigitacaoAnexo>(new Action<AnaliseCelulaDigitacaoAnexo>(this.attach_AnaliseCelulaDigitacaoAnexos), new Action<AnaliseCelulaDigitacaoAnexo>(this.detach_AnaliseCelulaDigitacaoAnexos));
			this._AnexoDoSeguroProagros = new EntitySet<AnexoDoSeguroProagro>(new Action<AnexoDoSeguroProagro>(this.attach_AnexoDoSeguroProagros), new Action<AnexoDoSeguroProagro>(this.detach_AnexoDoSeguroProagros));
			this._Respostas = new EntitySet<Resposta>(new Action<Resposta>(this.attach_Respostas), new Action<Resposta>(this.detach_Respostas));
			this._ProagroReenvioSumulaAnexos = new EntitySet<ProagroReenvioSumulaAnexo>(new Action<ProagroReenvioSumulaAnexo>(this.attach_ProagroReenvioSumulaAnexos), new Action<ProagroReenvioSumulaAnexo>(this.detach_ProagroReenvioSumulaAnexos));
			this._HistoricoAnaliseTecnicaAnexos = new EntitySet<HistoricoAnaliseTecnicaAnexo>(new Action<HistoricoAnaliseTecnicaAnexo>(this.attach_HistoricoAnaliseTecnicaAnexos), new Action<HistoricoAnaliseTecnicaAnexo>(this.detach_HistoricoAnaliseTecnicaAnexos));
			this._AnaliseSuregAnexos = new EntitySet<AnaliseSuregAnexo>(new Action<AnaliseSuregAnexo>(this.attach_AnaliseSuregAnexos), new Action<AnaliseSuregAnexo>(this.detach_AnaliseSuregAnexos));
			this._AnaliseTecnicaAnexos = new EntitySet<AnaliseTecnicaAnexo>(new Action<AnaliseTecnicaAnexo>(this.attach_AnaliseTecnicaAnexos), new Action<AnaliseTecnicaAnexo>(this.detach_AnaliseTecnicaAnexos));
			this._AnexoDaPrePropostaDoLojistas = new EntitySet<AnexoDaPrePropostaDoLojista>(new Action<AnexoDaPrePropostaDoLojista>(this.attach_AnexoDaPrePropostaDoLojistas), new Action<AnexoDaPrePropostaDoLojista>(this.detach_AnexoDaPrePropostaDoLojistas));
			this._ParecerDoAnexoDoDossies = new EntitySet<ParecerDoAnexoDoDossie>(new Action<ParecerDoAnexoDoDossie>(this.attach_ParecerDoAnexoDoDossies), new Action<ParecerDoAnexoDoDossie>(this.detach_ParecerDoAnexoDoDossies));
			this._ProagroLaudoAssinadoAnexos = new EntitySet<ProagroLaudoAssinadoAnexo>(new Action<ProagroLaudoAssinadoAnexo>(this.attach_ProagroLaudoAssinadoAnexos), new Action<ProagroLaudoAssinadoAnexo>(this.detach_ProagroLaudoAssinadoAnexos));
			this._ProagroSumulaAnexos = new EntitySet<ProagroSumulaAnexo>(new Action<ProagroSumulaAnexo>(this.attach_ProagroSumulaAnexos), new Action<ProagroSumulaAnexo>(this.detach_ProagroSumulaAnexos));
			this._PropostaAnexos = new EntitySet<PropostaAnexo>(new Action<PropostaAnexo>(this.attach_PropostaAnexos), new Action<PropostaAnexo>(this.detach_PropostaAnexos));
			this._PendenciaAnexos = new EntitySet<PendenciaAnexo>(new Action<PendenciaAnexo>(this.attach_PendenciaAnexos), new Action<PendenciaAnexo>(this.detach_PendenciaAnexos));
			this._AnexoSuprimidos = new EntitySet<AnexoSuprimido>(new Action<AnexoSuprimido>(this.attach_AnexoSuprimidos), new Action<AnexoSuprimido>(this.detach_AnexoSuprimidos));
			this._DocumentoDaFormalizacaoAnexos = new EntitySet<DocumentoDaFormalizacaoAnexo>(new Action<DocumentoDaFormalizacaoAnexo>(this.attach_DocumentoDaFormalizacaoAnexos), new Action<DocumentoDaFormalizacaoAnexo>(this.detach_DocumentoDaFormalizacaoAnexos));
			this._HistoricoAnaliseSuregAnexos = new EntitySet<HistoricoAnaliseSuregAnexo>(new Action<HistoricoAnaliseSuregAnexo>(this.attach_HistoricoAnaliseSuregAnexos), new Action<HistoricoAnaliseSuregAnexo>(this.detach_HistoricoAnaliseSuregAnexos));
			this._ProagroSolicitacaoDesistenciaAnexos = new EntitySet<ProagroSolicitacaoDesistenciaAnexo>(new Action<ProagroSolicitacaoDesistenciaAnexo>(this.attach_ProagroSolicitacaoDesistenciaAnexos), new Action<ProagroSolicitacaoDesistenciaAnexo>(this.detach_ProagroSolicitacaoDesistenciaAnexos));
			this._ProagroAnexos = new EntitySet<ProagroAnexo>(new Action<ProagroAnexo>(this.attach_ProagroAnexos), new Action<ProagroAnexo>(this.detach_ProagroAnexos));
			this._ParecerDoAnexoDoRecursoLiberados = new EntitySet<ParecerDoAnexoDoRecursoLiberado>(new Action<ParecerDoAnexoDoRecursoLiberado>(this.attach_ParecerDoAnexoDoRecursoLiberados), new Action<ParecerDoAnexoDoRecursoLiberado>(this.detach_ParecerDoAnexoDoRecursoLiberados));
			this._HistoricoKitAnexos = new EntitySet<HistoricoKitAnexo>(new Action<HistoricoKitAnexo>(this.attach_HistoricoKitAnexos), new Action<HistoricoKitAnexo>(this.detach_HistoricoKitAnexos));
			this._HistoricoPropostaAnexos = new EntitySet<HistoricoPropostaAnexo>(new Action<HistoricoPropostaAnexo>(this.attach_HistoricoPropostaAnexos), new Action<HistoricoPropostaAnexo>(this.detach_HistoricoPropostaAnexos));
			this._ApontamentoDaSegundaAnaliseNaGopBndes = new EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde>(new Action<ApontamentoDaSegundaAnaliseNaGopBnde>(this.attach_ApontamentoDaSegundaAnaliseNaGopBndes), new Action<ApontamentoDaSegundaAnaliseNaGopBnde>(this.detach_ApontamentoDaSegundaAnaliseNaGopBndes));
			this._RevendaAnexos = new EntitySet<RevendaAnexo>(new Action<RevendaAnexo>(this.attach_RevendaAnexos), new Action<RevendaAnexo>(this.detach_RevendaAnexos));
			this._AnexosDaMatricula = new EntitySet<AnexoDaMatricula>(new Action<AnexoDaMatricula>(this.attach_AnexosDaMatricula), new Action<AnexoDaMatricula>(this.detach_AnexosDaMatricula));
			this._AnexoPreFormalisticaBndes = new EntitySet<AnexoPreFormalisticaBnde>(new Action<AnexoPreFormalisticaBnde>(this.attach_AnexoPreFormalisticaBndes), new Action<AnexoPreFormalisticaBnde>(this.detach_AnexoPreFormalisticaBndes));
			this._ApontamentoDaPrimeiraAnaliseNaGopBndes = new EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde>(new Action<ApontamentoDaPrimeiraAnaliseNaGopBnde>(this.attach_ApontamentoDaPrimeiraAnaliseNaGopBndes), new Action<ApontamentoDaPrimeiraAnaliseNaGopBnde>(this.detach_ApontamentoDaPrimeiraAnaliseNaGopBndes));
			this._ProagroAnaliseFinalSolicitacaoAnexos = new EntitySet<ProagroAnaliseFinalSolicitacaoAnexo>(new Action<ProagroAnaliseFinalSolicitacaoAnexo>(this.attach_ProagroAnaliseFinalSolicitacaoAnexos), new Action<ProagroAnaliseFinalSolicitacaoAnexo>(this.detach_ProagroAnaliseFinalSolicitacaoAnexos));
			this._KitAnexos = new EntitySet<KitAnexo>(new Action<KitAnexo>(this.attach_KitAnexos), new Action<KitAnexo>(this.detach_KitAnexos));
			this._Anexo1 = default(EntityRef<Anexo>);
			this._AnexoNecessario = default(EntityRef<AnexoNecessario>);
			this._Associado = default(EntityRef<Associado>);
			this._TecnicoAgronomo = default(EntityRef<TecnicoAgronomo>);
			this._AnaliseTecnicaMatricula = default(EntityRef<AnaliseTecnicaMatricula>);
			this._Arquivo = default(EntityRef<Arquivo>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuarioQueSubstituiuAnexo", DbType="Int")]
		public System.Nullable<int> IdUsuarioQueSubstituiuAnexo
		{
			get
			{
				return this._IdUsuarioQueSubstituiuAnexo;
			}
			set
			{
				if ((this._IdUsuarioQueSubstituiuAnexo != value))
				{
					this.SendPropertyChanging();
					this._IdUsuarioQueSubstituiuAnexo = value;
					this.SendPropertyChanged("IdUsuarioQueSubstituiuAnexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexoNecessario", DbType="Int")]
		public System.Nullable<int> IdAnexoNecessario
		{
			get
			{
				return this._IdAnexoNecessario;
			}
			set
			{
				if ((this._IdAnexoNecessario != value))
				{
					if (this._AnexoNecessario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnexoNecessario = value;
					this.SendPropertyChanged("IdAnexoNecessario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAssociado", DbType="Int")]
		public System.Nullable<int> IdAssociado
		{
			get
			{
				return this._IdAssociado;
			}
			set
			{
				if ((this._IdAssociado != value))
				{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTecnicoAgronomo", DbType="Int")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdColaboradorCorroborouVencimento", DbType="Int")]
		public System.Nullable<int> IdColaboradorCorroborouVencimento
		{
			get
			{
				return this._IdColaboradorCorroborouVencimento;
			}
			set
			{
				if ((this._IdColaboradorCorroborouVencimento != value))
				{
					this.SendPropertyChanging();
					this._IdColaboradorCorroborouVencimento = value;
					this.SendPropertyChanged("IdColaboradorCorroborouVencimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int")]
		public System.Nullable<int> IdAnexo
		{
			get
			{
				return this._IdAnexo;
			}
			set
			{
				if ((this._IdAnexo != value))
				{
					if (this._Anexo1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnaliseTecnicaMatricula", DbType="Int")]
		public System.Nullable<int> IdAnaliseTecnicaMatricula
		{
			get
			{
				return this._IdAnaliseTecnicaMatricula;
			}
			set
			{
				if ((this._IdAnaliseTecnicaMatricula != value))
				{
					if (this._AnaliseTecnicaMatricula.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnaliseTecnicaMatricula = value;
					this.SendPropertyChanged("IdAnaliseTecnicaMatricula");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdCategoriaDoAnexo", DbType="Int")]
		public System.Nullable<int> IdCategoriaDoAnexo
		{
			get
			{
				return this._IdCategoriaDoAnexo;
			}
			set
			{
				if ((this._IdCategoriaDoAnexo != value))
				{
					this.SendPropertyChanging();
					this._IdCategoriaDoAnexo = value;
					this.SendPropertyChanged("IdCategoriaDoAnexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_NomeArquivo", DbType="VarChar(MAX)")]
		public string NomeArquivo
		{
			get
			{
				return this._NomeArquivo;
			}
			set
			{
				if ((this._NomeArquivo != value))
				{
					this.SendPropertyChanging();
					this._NomeArquivo = value;
					this.SendPropertyChanged("NomeArquivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ContentType", DbType="VarChar(MAX)")]
		public string ContentType
		{
			get
			{
				return this._ContentType;
			}
			set
			{
				if ((this._ContentType != value))
				{
					this.SendPropertyChanging();
					this._ContentType = value;
					this.SendPropertyChanged("ContentType");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeSubstituicao", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataDeSubstituicao
		{
			get
			{
				return this._DataDeSubstituicao;
			}
			set
			{
				if ((this._DataDeSubstituicao != value))
				{
					this.SendPropertyChanging();
					this._DataDeSubstituicao = value;
					this.SendPropertyChanged("DataDeSubstituicao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataEmissao", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataEmissao
		{
			get
			{
				return this._DataEmissao;
			}
			set
			{
				if ((this._DataEmissao != value))
				{
					this.SendPropertyChanging();
					this._DataEmissao = value;
					this.SendPropertyChanged("DataEmissao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataVencimento", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataVencimento
		{
			get
			{
				return this._DataVencimento;
			}
			set
			{
				if ((this._DataVencimento != value))
				{
					this.SendPropertyChanging();
					this._DataVencimento = value;
					this.SendPropertyChanged("DataVencimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_JustificativaBacenVencido", DbType="VarChar(MAX)")]
		public string JustificativaBacenVencido
		{
			get
			{
				return this._JustificativaBacenVencido;
			}
			set
			{
				if ((this._JustificativaBacenVencido != value))
				{
					this.SendPropertyChanging();
					this._JustificativaBacenVencido = value;
					this.SendPropertyChanged("JustificativaBacenVencido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_Anexo", Storage="_Anexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<Anexo> Anexos
		{
			get
			{
				return this._Anexos;
			}
			set
			{
				this._Anexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnaliseCelulaDigitacaoAnexo", Storage="_AnaliseCelulaDigitacaoAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<AnaliseCelulaDigitacaoAnexo> AnaliseCelulaDigitacaoAnexos
		{
			get
			{
				return this._AnaliseCelulaDigitacaoAnexos;
			}
			set
			{
				this._AnaliseCelulaDigitacaoAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnexoDoSeguroProagro", Storage="_AnexoDoSeguroProagros", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<AnexoDoSeguroProagro> AnexoDoSeguroProagros
		{
			get
			{
				return this._AnexoDoSeguroProagros;
			}
			set
			{
				this._AnexoDoSeguroProagros.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_Resposta", Storage="_Respostas", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<Resposta> Respostas
		{
			get
			{
				return this._Respostas;
			}
			set
			{
				this._Respostas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ProagroReenvioSumulaAnexo", Storage="_ProagroReenvioSumulaAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<ProagroReenvioSumulaAnexo> ProagroReenvioSumulaAnexos
		{
			get
			{
				return this._ProagroReenvioSumulaAnexos;
			}
			set
			{
				this._ProagroReenvioSumulaAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_HistoricoAnaliseTecnicaAnexo", Storage="_HistoricoAnaliseTecnicaAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<HistoricoAnaliseTecnicaAnexo> HistoricoAnaliseTecnicaAnexos
		{
			get
			{
				return this._HistoricoAnaliseTecnicaAnexos;
			}
			set
			{
				this._HistoricoAnaliseTecnicaAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnaliseSuregAnexo", Storage="_AnaliseSuregAnexos", ThisKey="Id", OtherKey="IdAnexo")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnaliseTecnicaAnexo", Storage="_AnaliseTecnicaAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<AnaliseTecnicaAnexo> AnaliseTecnicaAnexos
		{
			get
			{
				return this._AnaliseTecnicaAnexos;
			}
			set
			{
				this._AnaliseTecnicaAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnexoDaPrePropostaDoLojista", Storage="_AnexoDaPrePropostaDoLojistas", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<AnexoDaPrePropostaDoLojista> AnexoDaPrePropostaDoLojistas
		{
			get
			{
				return this._AnexoDaPrePropostaDoLojistas;
			}
			set
			{
				this._AnexoDaPrePropostaDoLojistas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ParecerDoAnexoDoDossie", Storage="_ParecerDoAnexoDoDossies", ThisKey="Id", OtherKey="IdAnexo")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ProagroLaudoAssinadoAnexo", Storage="_ProagroLaudoAssinadoAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<ProagroLaudoAssinadoAnexo> ProagroLaudoAssinadoAnexos
		{
			get
			{
				return this._ProagroLaudoAssinadoAnexos;
			}
			set
			{
				this._ProagroLaudoAssinadoAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ProagroSumulaAnexo", Storage="_ProagroSumulaAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<ProagroSumulaAnexo> ProagroSumulaAnexos
		{
			get
			{
				return this._ProagroSumulaAnexos;
			}
			set
			{
				this._ProagroSumulaAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_PropostaAnexo", Storage="_PropostaAnexos", ThisKey="Id", OtherKey="IdAnexo")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_PendenciaAnexo", Storage="_PendenciaAnexos", ThisKey="Id", OtherKey="IdAnexo")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnexoSuprimido", Storage="_AnexoSuprimidos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<AnexoSuprimido> AnexoSuprimidos
		{
			get
			{
				return this._AnexoSuprimidos;
			}
			set
			{
				this._AnexoSuprimidos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_DocumentoDaFormalizacaoAnexo", Storage="_DocumentoDaFormalizacaoAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<DocumentoDaFormalizacaoAnexo> DocumentoDaFormalizacaoAnexos
		{
			get
			{
				return this._DocumentoDaFormalizacaoAnexos;
			}
			set
			{
				this._DocumentoDaFormalizacaoAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_HistoricoAnaliseSuregAnexo", Storage="_HistoricoAnaliseSuregAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<HistoricoAnaliseSuregAnexo> HistoricoAnaliseSuregAnexos
		{
			get
			{
				return this._HistoricoAnaliseSuregAnexos;
			}
			set
			{
				this._HistoricoAnaliseSuregAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ProagroSolicitacaoDesistenciaAnexo", Storage="_ProagroSolicitacaoDesistenciaAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<ProagroSolicitacaoDesistenciaAnexo> ProagroSolicitacaoDesistenciaAnexos
		{
			get
			{
				return this._ProagroSolicitacaoDesistenciaAnexos;
			}
			set
			{
				this._ProagroSolicitacaoDesistenciaAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ProagroAnexo", Storage="_ProagroAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<ProagroAnexo> ProagroAnexos
		{
			get
			{
				return this._ProagroAnexos;
			}
			set
			{
				this._ProagroAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ParecerDoAnexoDoRecursoLiberado", Storage="_ParecerDoAnexoDoRecursoLiberados", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<ParecerDoAnexoDoRecursoLiberado> ParecerDoAnexoDoRecursoLiberados
		{
			get
			{
				return this._ParecerDoAnexoDoRecursoLiberados;
			}
			set
			{
				this._ParecerDoAnexoDoRecursoLiberados.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_HistoricoKitAnexo", Storage="_HistoricoKitAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<HistoricoKitAnexo> HistoricoKitAnexos
		{
			get
			{
				return this._HistoricoKitAnexos;
			}
			set
			{
				this._HistoricoKitAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_HistoricoPropostaAnexo", Storage="_HistoricoPropostaAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<HistoricoPropostaAnexo> HistoricoPropostaAnexos
		{
			get
			{
				return this._HistoricoPropostaAnexos;
			}
			set
			{
				this._HistoricoPropostaAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ApontamentoDaSegundaAnaliseNaGopBnde", Storage="_ApontamentoDaSegundaAnaliseNaGopBndes", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde> ApontamentoDaSegundaAnaliseNaGopBndes
		{
			get
			{
				return this._ApontamentoDaSegundaAnaliseNaGopBndes;
			}
			set
			{
				this._ApontamentoDaSegundaAnaliseNaGopBndes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_RevendaAnexo", Storage="_RevendaAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<RevendaAnexo> RevendaAnexos
		{
			get
			{
				return this._RevendaAnexos;
			}
			set
			{
				this._RevendaAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnexoDaMatricula", Storage="_AnexosDaMatricula", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<AnexoDaMatricula> AnexosDaMatricula
		{
			get
			{
				return this._AnexosDaMatricula;
			}
			set
			{
				this._AnexosDaMatricula.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_AnexoPreFormalisticaBnde", Storage="_AnexoPreFormalisticaBndes", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<AnexoPreFormalisticaBnde> AnexoPreFormalisticaBndes
		{
			get
			{
				return this._AnexoPreFormalisticaBndes;
			}
			set
			{
				this._AnexoPreFormalisticaBndes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ApontamentoDaPrimeiraAnaliseNaGopBnde", Storage="_ApontamentoDaPrimeiraAnaliseNaGopBndes", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde> ApontamentoDaPrimeiraAnaliseNaGopBndes
		{
			get
			{
				return this._ApontamentoDaPrimeiraAnaliseNaGopBndes;
			}
			set
			{
				this._ApontamentoDaPrimeiraAnaliseNaGopBndes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ProagroAnaliseFinalSolicitacaoAnexo", Storage="_ProagroAnaliseFinalSolicitacaoAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<ProagroAnaliseFinalSolicitacaoAnexo> ProagroAnaliseFinalSolicitacaoAnexos
		{
			get
			{
				return this._ProagroAnaliseFinalSolicitacaoAnexos;
			}
			set
			{
				this._ProagroAnaliseFinalSolicitacaoAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_KitAnexo", Storage="_KitAnexos", ThisKey="Id", OtherKey="IdAnexo")]
		public EntitySet<KitAnexo> KitAnexos
		{
			get
			{
				return this._KitAnexos;
			}
			set
			{
				this._KitAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_Anexo", Storage="_Anexo1", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public Anexo Anexo1
		{
			get
			{
				return this._Anexo1.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo1.Entity;
				if (((previousValue != value) 
							|| (this._Anexo1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Anexo1.Entity = null;
						previousValue.Anexos.Remove(this);
					}
					this._Anexo1.Entity = value;
					if ((value != null))
					{
						value.Anexos.Add(this);
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("Anexo1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_Anexo", Storage="_AnexoNecessario", ThisKey="IdAnexoNecessario", OtherKey="Id", IsForeignKey=true)]
		public AnexoNecessario AnexoNecessario
		{
			get
			{
				return this._AnexoNecessario.Entity;
			}
			set
			{
				AnexoNecessario previousValue = this._AnexoNecessario.Entity;
				if (((previousValue != value) 
							|| (this._AnexoNecessario.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AnexoNecessario.Entity = null;
						previousValue.Anexos.Remove(this);
					}
					this._AnexoNecessario.Entity = value;
					if ((value != null))
					{
						value.Anexos.Add(this);
						this._IdAnexoNecessario = value.Id;
					}
					else
					{
						this._IdAnexoNecessario = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("AnexoNecessario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_Anexo", Storage="_Associado", ThisKey="IdAssociado", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Anexos.Remove(this);
					}
					this._Associado.Entity = value;
					if ((value != null))
					{
						value.Anexos.Add(this);
						this._IdAssociado = value.Id;
					}
					else
					{
						this._IdAssociado = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("Associado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TecnicoAgronomo_Anexo", Storage="_TecnicoAgronomo", ThisKey="IdTecnicoAgronomo", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.Anexos.Remove(this);
					}
					this._TecnicoAgronomo.Entity = value;
					if ((value != null))
					{
						value.Anexos.Add(this);
						this._IdTecnicoAgronomo = value.IdUsuario;
					}
					else
					{
						this._IdTecnicoAgronomo = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("TecnicoAgronomo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseTecnicaMatricula_Anexo", Storage="_AnaliseTecnicaMatricula", ThisKey="IdAnaliseTecnicaMatricula", OtherKey="Id", IsForeignKey=true)]
		public AnaliseTecnicaMatricula AnaliseTecnicaMatricula
		{
			get
			{
				return this._AnaliseTecnicaMatricula.Entity;
			}
			set
			{
				AnaliseTecnicaMatricula previousValue = this._AnaliseTecnicaMatricula.Entity;
				if (((previousValue != value) 
							|| (this._AnaliseTecnicaMatricula.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AnaliseTecnicaMatricula.Entity = null;
						previousValue.Anexos.Remove(this);
					}
					this._AnaliseTecnicaMatricula.Entity = value;
					if ((value != null))
					{
						value.Anexos.Add(this);
						this._IdAnaliseTecnicaMatricula = value.Id;
					}
					else
					{
						this._IdAnaliseTecnicaMatricula = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("AnaliseTecnicaMatricula");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_Arquivo", Storage="_Arquivo", ThisKey="Id", OtherKey="IdAnexo", IsUnique=true, IsForeignKey=false)]
		public Arquivo Arquivo
		{
			get
			{
				return this._Arquivo.Entity;
			}
			set
			{
				Arquivo previousValue = this._Arquivo.Entity;
				if (((previousValue != value) 
							|| (this._Arquivo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Arquivo.Entity = null;
						previousValue.Anexo = null;
					}
					this._Arquivo.Entity = value;
					if ((value != null))
					{
						value.Anexo = this;
					}
					this.SendPropertyChanged("Arquivo");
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
		
		private void attach_Anexos(Anexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo1 = this;
		}
		
		private void detach_Anexos(Anexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo1 = null;
		}
		
		private void attach_AnaliseCelulaDigitacaoAnexos(AnaliseCelulaDigitacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_AnaliseCelulaDigitacaoAnexos(AnaliseCelulaDigitacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_AnexoDoSeguroProagros(AnexoDoSeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_AnexoDoSeguroProagros(AnexoDoSeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_Respostas(Resposta entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_Respostas(Resposta entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_ProagroReenvioSumulaAnexos(ProagroReenvioSumulaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_ProagroReenvioSumulaAnexos(ProagroReenvioSumulaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_HistoricoAnaliseTecnicaAnexos(HistoricoAnaliseTecnicaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_HistoricoAnaliseTecnicaAnexos(HistoricoAnaliseTecnicaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_AnaliseSuregAnexos(AnaliseSuregAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_AnaliseSuregAnexos(AnaliseSuregAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_AnaliseTecnicaAnexos(AnaliseTecnicaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_AnaliseTecnicaAnexos(AnaliseTecnicaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_AnexoDaPrePropostaDoLojistas(AnexoDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_AnexoDaPrePropostaDoLojistas(AnexoDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_ParecerDoAnexoDoDossies(ParecerDoAnexoDoDossie entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_ParecerDoAnexoDoDossies(ParecerDoAnexoDoDossie entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_ProagroLaudoAssinadoAnexos(ProagroLaudoAssinadoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_ProagroLaudoAssinadoAnexos(ProagroLaudoAssinadoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_ProagroSumulaAnexos(ProagroSumulaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_ProagroSumulaAnexos(ProagroSumulaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_PropostaAnexos(PropostaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_PropostaAnexos(PropostaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_PendenciaAnexos(PendenciaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_PendenciaAnexos(PendenciaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_AnexoSuprimidos(AnexoSuprimido entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_AnexoSuprimidos(AnexoSuprimido entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_DocumentoDaFormalizacaoAnexos(DocumentoDaFormalizacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_DocumentoDaFormalizacaoAnexos(DocumentoDaFormalizacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_HistoricoAnaliseSuregAnexos(HistoricoAnaliseSuregAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_HistoricoAnaliseSuregAnexos(HistoricoAnaliseSuregAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_ProagroSolicitacaoDesistenciaAnexos(ProagroSolicitacaoDesistenciaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_ProagroSolicitacaoDesistenciaAnexos(ProagroSolicitacaoDesistenciaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_ProagroAnexos(ProagroAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_ProagroAnexos(ProagroAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_ParecerDoAnexoDoRecursoLiberados(ParecerDoAnexoDoRecursoLiberado entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_ParecerDoAnexoDoRecursoLiberados(ParecerDoAnexoDoRecursoLiberado entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_HistoricoKitAnexos(HistoricoKitAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_HistoricoKitAnexos(HistoricoKitAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_HistoricoPropostaAnexos(HistoricoPropostaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_HistoricoPropostaAnexos(HistoricoPropostaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_ApontamentoDaSegundaAnaliseNaGopBndes(ApontamentoDaSegundaAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_ApontamentoDaSegundaAnaliseNaGopBndes(ApontamentoDaSegundaAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_RevendaAnexos(RevendaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_RevendaAnexos(RevendaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_AnexosDaMatricula(AnexoDaMatricula entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_AnexosDaMatricula(AnexoDaMatricula entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_AnexoPreFormalisticaBndes(AnexoPreFormalisticaBnde entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_AnexoPreFormalisticaBndes(AnexoPreFormalisticaBnde entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_ApontamentoDaPrimeiraAnaliseNaGopBndes(ApontamentoDaPrimeiraAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_ApontamentoDaPrimeiraAnaliseNaGopBndes(ApontamentoDaPrimeiraAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_ProagroAnaliseFinalSolicitacaoAnexos(ProagroAnaliseFinalSolicitacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_ProagroAnaliseFinalSolicitacaoAnexos(ProagroAnaliseFinalSolicitacaoAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
		
		private void attach_KitAnexos(KitAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = this;
		}
		
		private void detach_KitAnexos(KitAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Anexo = null;
		}
	}
}
