#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System;
	using PrivatraUtil3;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroSumulaAnexo")]
	public partial class ProagroSumulaAnexo : PrivatraUtil3.Linq.IEntity, DraleVel.Models.IVinculoAnexo, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProagroSumula;
		
		private int _IdAnexo;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<ProagroSumula> _ProagroSumula;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdProagroSumulaChanging(int value);
    partial void OnIdProagroSumulaChanged();
    partial void OnIdAnexoChanging(int value);
    partial void OnIdAnexoChanged();
    #endregion
		DraleVel.Models.IAnexo DraleVel.Models.IVinculoAnexo.Anexo
		{
			get
			{
				return this.Anexo;
			}
		}
		public ProagroSumulaAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._ProagroSumula = default(EntityRef<ProagroSumula>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProagroSumula", DbType="Int NOT NULL")]
		public int IdProagroSumula
		{
			get
			{
				return this._IdProagroSumula;
			}
			set
			{
				if ((this._IdProagroSumula != value))
				{
					if (this._ProagroSumula.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdProagroSumulaChanging(value);
					this.SendPropertyChanging();
					this._IdProagroSumula = value;
					this.SendPropertyChanged("IdProagroSumula");
					this.OnIdProagroSumulaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int NOT NULL")]
		public int IdAnexo
		{
			get
			{
				return this._IdAnexo;
			}
			set
			{
				if ((this._IdAnexo != value))
				{
					if (this._Anexo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAnexoChanging(value);
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
					this.OnIdAnexoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ProagroSumulaAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo.Entity;
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Anexo.Entity = null;
						previousValue.ProagroSumulaAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.ProagroSumulaAnexos.Add(this);
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroSumula_ProagroSumulaAnexo", Storage="_ProagroSumula", ThisKey="IdProagroSumula", OtherKey="IdProagroEnvioGerencia", IsForeignKey=true)]
		public ProagroSumula ProagroSumula
		{
			get
			{
				return this._ProagroSumula.Entity;
			}
			set
			{
				ProagroSumula previousValue = this._ProagroSumula.Entity;
				if (((previousValue != value) 
							|| (this._ProagroSumula.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroSumula.Entity = null;
						previousValue.ProagroSumulaAnexos.Remove(this);
					}
					this._ProagroSumula.Entity = value;
					if ((value != null))
					{
						value.ProagroSumulaAnexos.Add(this);
						this._IdProagroSumula = value.IdProagroEnvioGerencia;
					}
					else
					{
						this._IdProagroSumula = default(int);
					}
					this.SendPropertyChanged("ProagroSumula");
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Produtor")]
	public partial class Produtor : DraleVel.Models.IProdutor, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		static Produtor()
		{
			NomeExpression = Microsoft.Linq.Translations.DefaultTranslationOf<Produtor>.Property(q => q.NomeFinal).Is(q => q.IdAssociado == default(int?) ? q.Nome : q.Associado.Nome);
			DocumentoExpression = Microsoft.Linq.Translations.DefaultTranslationOf<Produtor>.Property(q => q.DocumentoFinal).Is(q => q.IdAssociado == default(int?) ? q.Documento : q.Associado.Documento);
		}
		
		private static readonly Microsoft.Linq.Translations.CompiledExpression<Produtor, string> NomeExpression;
		
		private int _Id;
		
		private string _Nome;
		
		private string _Documento;
		
		private System.Nullable<int> _TipoDocumento;
		
		private System.Nullable<int> _IdAssociado;
		
		private EntitySet<ProdutividadeGrupo> _ProdutividadeGrupos;
		
		private EntityRef<Associado> _Associado;
		
		private static readonly Microsoft.Linq.Translations.CompiledExpression<Produtor, string> DocumentoExpression;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnNomeChanging(string value);
    partial void OnNomeChanged();
    partial void OnDocumentoChanging(string value);
    partial void OnDocumentoChanged();
    partial void OnTipoDocumentoChanging(System.Nullable<int> value);
    partial void OnTipoDocumentoChanged();
    partial void OnIdAssociadoChanging(System.Nullable<int> value);
    partial void OnIdAssociadoChanged();
    #endregion
		
		public string NomeFinal
		{
			get
			{
				return NomeExpression.Evaluate(this);
			}
		}
		
		public string DocumentoFinal
		{
			get
			{
				return DocumentoExpression.Evaluate(this);
			}
		}
		
		public int TipoDocumentoFinal
		{
			get
			{
				return this.IdAssociado == null ? this.TipoDocumento ?? default(int) : this.Associado.TipoDocumento;
			}
		}
		string DraleVel.Models.IProdutor.Nome
		{
			get
			{
				return this.NomeFinal;
			}
		}
		string DraleVel.Models.IProdutor.Documento
		{
			get
			{
				return this.DocumentoFinal;
			}
		}
		public Produtor()
		{
			this._ProdutividadeGrupos = new EntitySet<ProdutividadeGrupo>(new Action<ProdutividadeGrupo>(this.attach_ProdutividadeGrupos), new Action<ProdutividadeGrupo>(this.detach_ProdutividadeGrupos));
			this._Associado = default(EntityRef<Associado>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(50)")]
		public string Nome
		{
			get
			{
				return this._Nome;
			}
			set
			{
				if ((this._Nome != value))
				{
					this.OnNomeChanging(value);
					this.SendPropertyChanging();
					this._Nome = value;
					this.SendPropertyChanged("Nome");
					this.OnNomeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Documento", DbType="VarChar(18)")]
		public string Documento
		{
			get
			{
				return this._Documento;
			}
			set
			{
				if ((this._Documento != value))
				{
					this.OnDocumentoChanging(value);
					this.SendPropertyChanging();
					this._Documento = value;
					this.SendPropertyChanged("Documento");
					this.OnDocumentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TipoDocumento", DbType="Int")]
		public System.Nullable<int> TipoDocumento
		{
			get
			{
				return this._TipoDocumento;
			}
			set
			{
				if ((this._TipoDocumento != value))
				{
					this.OnTipoDocumentoChanging(value);
					this.SendPropertyChanging();
					this._TipoDocumento = value;
					this.SendPropertyChanged("TipoDocumento");
					this.OnTipoDocumentoChanged();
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
					this.OnIdAssociadoChanging(value);
					this.SendPropertyChanging();
					this._IdAssociado = value;
					this.SendPropertyChanged("IdAssociado");
					this.OnIdAssociadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Produtor_ProdutividadeGrupo", Storage="_ProdutividadeGrupos", ThisKey="Id", OtherKey="IdProdutor")]
		public EntitySet<ProdutividadeGrupo> ProdutividadeGrupos
		{
			get
			{
				return this._ProdutividadeGrupos;
			}
			set
			{
				this._ProdutividadeGrupos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_Produtor", Storage="_Associado", ThisKey="IdAssociado", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Produtors.Remove(this);
					}
					this._Associado.Entity = value;
					if ((value != null))
					{
						value.Produtors.Add(this);
						this._IdAssociado = value.Id;
					}
					else
					{
						this._IdAssociado = default(Nullable<int>);
					}
					this.SendPropertyChanged("Associado");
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
		
		private void attach_ProdutividadeGrupos(ProdutividadeGrupo entity)
		{
			this.SendPropertyChanging();
			entity.Produtor = this;
		}
		
		private void detach_ProdutividadeGrupos(ProdutividadeGrupo entity)
		{
			this.SendPropertyChanging();
			entity.Produtor = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PropostaAnexo")]
	public partial class PropostaAnexo : TelroZa.Context.Interfaces.IAssociacaoAnexo, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProposta;
		
		private int _IdAnexo;
		
		private EntityRef<Anexo> _Anexo;
		
		private EntityRef<Proposta> _Proposta;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdPropostaChanging(int value);
    partial void OnIdPropostaChanged();
    partial void OnIdAnexoChanging(int value);
    partial void OnIdAnexoChanged();
    #endregion
		public void SetIdAnexo(int id)
		{
			this._Anexo = default(EntityRef<Anexo>);
			_IdAnexo = id;
		}
		public PropostaAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._Proposta = default(EntityRef<Proposta>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL")]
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
					this.OnIdPropostaChanging(value);
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
					this.OnIdPropostaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int NOT NULL")]
		public int IdAnexo
		{
			get
			{
				return this._IdAnexo;
			}
			set
			{
				if ((this._IdAnexo != value))
				{
					if (this._Anexo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAnexoChanging(value);
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
					this.OnIdAnexoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_PropostaAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo.Entity;
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Anexo.Entity = null;
						previousValue.PropostaAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.PropostaAnexos.Add(this);
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_PropostaAnexo", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.PropostaAnexos.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.PropostaAnexos.Add(this);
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Rateio")]
	[MetadataType(typeof(RateioMetadata))]
	public partial class Rateio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdFonteDeRecurso;
		
		private decimal _Valor;
		
		private System.DateTime _DataDeRecebimento;
		
		private EntitySet<DebitoDeRateio> _DebitoDeRateios;
		
		private EntityRef<FonteDeRecurso> _FonteDeRecurso;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdFonteDeRecursoChanging(int value);
    partial void OnIdFonteDeRecursoChanged();
    partial void OnValorChanging(decimal value);
    partial void OnValorChanged();
    partial void OnDataDeRecebimentoChanging(System.DateTime value);
    partial void OnDataDeRecebimentoChanged();
    #endregion
		
		public Rateio()
		{
			this._DebitoDeRateios = new EntitySet<DebitoDeRateio>(new Action<DebitoDeRateio>(this.attach_DebitoDeRateios), new Action<DebitoDeRateio>(this.detach_DebitoDeRateios));
			this._FonteDeRecurso = default(EntityRef<FonteDeRecurso>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdFonteDeRecurso", DbType="Int NOT NULL")]
		public int IdFonteDeRecurso
		{
			get
			{
				return this._IdFonteDeRecurso;
			}
			set
			{
				if ((this._IdFonteDeRecurso != value))
				{
					if (this._FonteDeRecurso.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdFonteDeRecursoChanging(value);
					this.SendPropertyChanging();
					this._IdFonteDeRecurso = value;
					this.SendPropertyChanged("IdFonteDeRecurso");
					this.OnIdFonteDeRecursoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Valor", DbType="Decimal(18,2) NOT NULL")]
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
					this.OnValorChanging(value);
					this.SendPropertyChanging();
					this._Valor = value;
					this.SendPropertyChanged("Valor");
					this.OnValorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeRecebimento", DbType="Date NOT NULL")]
		public System.DateTime DataDeRecebimento
		{
			get
			{
				return this._DataDeRecebimento;
			}
			set
			{
				if ((this._DataDeRecebimento != value))
				{
					this.OnDataDeRecebimentoChanging(value);
					this.SendPropertyChanging();
					this._DataDeRecebimento = value;
					this.SendPropertyChanged("DataDeRecebimento");
					this.OnDataDeRecebimentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Rateio_DebitoDeRateio", Storage="_DebitoDeRateios", ThisKey="Id", OtherKey="IdRateio")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FonteDeRecurso_Rateio", Storage="_FonteDeRecurso", ThisKey="IdFonteDeRecurso", OtherKey="Id", IsForeignKey=true)]
		public FonteDeRecurso FonteDeRecurso
		{
			get
			{
				return this._FonteDeRecurso.Entity;
			}
			set
			{
				FonteDeRecurso previousValue = this._FonteDeRecurso.Entity;
				if (((previousValue != value) 
							|| (this._FonteDeRecurso.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FonteDeRecurso.Entity = null;
						previousValue.Rateios.Remove(this);
					}
					this._FonteDeRecurso.Entity = value;
					if ((value != null))
					{
						value.Rateios.Add(this);
						this._IdFonteDeRecurso = value.Id;
					}
					else
					{
						this._IdFonteDeRecurso = default(int);
					}
					this.SendPropertyChanged("FonteDeRecurso");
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
		
		private void attach_DebitoDeRateios(DebitoDeRateio entity)
		{
			this.SendPropertyChanging();
			entity.Rateio = this;
		}
		
		private void detach_DebitoDeRateios(DebitoDeRateio entity)
		{
			this.SendPropertyChanging();
			entity.Rateio = null;
		}

		public string Descricao
		{
			get
			{
				return this.FonteDeRecurso.IfNotNull().Descricao;
			}
		}

		public decimal Saldo()
		{
			return Valor - this.DebitoDeRateios.Sum(d => d.Valor);
		}
	}

	public sealed class RateioMetadata
	{
		public RateioMetadata()
		{
		}

		[Display(Name = "Fonte de Recurso")]
		public string FonteDeRecurso { get; set; }

		[Display(Name = "Data de Recebimento")]
		[DisplayFormat(DataFormatString = "{0:d}")]
		public string DataDeRecebimento { get; set; }

		[DisplayFormat(DataFormatString = "{0:C}")]
		public string Valor { get; set; }
	}
}
#pragma warning restore 1591
