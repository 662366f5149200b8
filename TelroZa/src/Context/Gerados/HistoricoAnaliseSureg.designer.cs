namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoAnaliseSureg")]
	public partial class HistoricoAnaliseSureg : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnaliseSureg;
		
		private string _NomeColaborador;
		
		private System.DateTime _DataCriacao;
		
		private int _Versao;
		
		private string _Observacao;
		
		private System.Nullable<int> _IdHistoricoProposta;
		
		private System.Nullable<int> _IdHistoricoAnaliseTecnica;
		
		private string _ObservacaoParaOTecnico;
		
		private System.Nullable<System.DateTime> _DataEnviadoParaRegularizacaoDeAnexo;
		
		private System.Nullable<System.DateTime> _DataDevolvidoDaRegularizacaoDeAnexo;
		
		private EntitySet<CapacidadeDePagamento> _CapacidadeDePagamentos;
		
		private EntitySet<HistoricoAnaliseCoordenador> _HistoricoAnaliseCoordenadors;
		
		private EntitySet<AnaliseCoordenador> _AnaliseCoordenadors;
		
		private EntitySet<HistoricoAnaliseSuregAnexo> _HistoricoAnaliseSuregAnexos;
		
		private EntitySet<HistoricoCapacidadeDePagamento> _HistoricoCapacidadeDePagamentos;
		
		private EntityRef<AnaliseSureg> _AnaliseSureg;
		
		private EntityRef<HistoricoProposta> _HistoricoProposta;
		
		private EntityRef<HistoricoAnaliseTecnica> _HistoricoAnaliseTecnica;
		
		public HistoricoAnaliseSureg()
		{
			this._CapacidadeDePagamentos = new EntitySet<CapacidadeDePagamento>(new Action<CapacidadeDePagamento>(this.attach_CapacidadeDePagamentos), new Action<CapacidadeDePagamento>(this.detach_CapacidadeDePagamentos));
			this._HistoricoAnaliseCoordenadors = new EntitySet<HistoricoAnaliseCoordenador>(new Action<HistoricoAnaliseCoordenador>(this.attach_HistoricoAnaliseCoordenadors), new Action<HistoricoAnaliseCoordenador>(this.detach_HistoricoAnaliseCoordenadors));
			this._AnaliseCoordenadors = new EntitySet<AnaliseCoordenador>(new Action<AnaliseCoordenador>(this.attach_AnaliseCoordenadors), new Action<AnaliseCoordenador>(this.detach_AnaliseCoordenadors));
			this._HistoricoAnaliseSuregAnexos = new EntitySet<HistoricoAnaliseSuregAnexo>(new Action<HistoricoAnaliseSuregAnexo>(this.attach_HistoricoAnaliseSuregAnexos), new Action<HistoricoAnaliseSuregAnexo>(this.detach_HistoricoAnaliseSuregAnexos));
			this._HistoricoCapacidadeDePagamentos = new EntitySet<HistoricoCapacidadeDePagamento>(new Action<HistoricoCapacidadeDePagamento>(this.attach_HistoricoCapacidadeDePagamentos), new Action<HistoricoCapacidadeDePagamento>(this.detach_HistoricoCapacidadeDePagamentos));
			this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
			this._HistoricoProposta = default(EntityRef<HistoricoProposta>);
			this._HistoricoAnaliseTecnica = default(EntityRef<HistoricoAnaliseTecnica>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnaliseSureg", DbType="Int NOT NULL")]
		public int IdAnaliseSureg
		{
			get
			{
				return this._IdAnaliseSureg;
			}
			set
			{
				if ((this._IdAnaliseSureg != value))
				{
					if (this._AnaliseSureg.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnaliseSureg = value;
					this.SendPropertyChanged("IdAnaliseSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_NomeColaborador", DbType="VarChar(MAX)")]
		public string NomeColaborador
		{
			get
			{
				return this._NomeColaborador;
			}
			set
			{
				if ((this._NomeColaborador != value))
				{
					this.SendPropertyChanging();
					this._NomeColaborador = value;
					this.SendPropertyChanged("NomeColaborador");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseSureg_CapacidadeDePagamento", Storage="_CapacidadeDePagamentos", ThisKey="Id", OtherKey="IdHistoricoAnaliseSureg")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseSureg_HistoricoAnaliseCoordenador", Storage="_HistoricoAnaliseCoordenadors", ThisKey="Id", OtherKey="IdHistoricoAnaliseSureg")]
		public EntitySet<HistoricoAnaliseCoordenador> HistoricoAnaliseCoordenadors
		{
			get
			{
				return this._HistoricoAnaliseCoordenadors;
			}
			set
			{
				this._HistoricoAnaliseCoordenadors.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseSureg_AnaliseCoordenador", Storage="_AnaliseCoordenadors", ThisKey="Id", OtherKey="IdHistoricoAnaliseSureg")]
		public EntitySet<AnaliseCoordenador> AnaliseCoordenadors
		{
			get
			{
				return this._AnaliseCoordenadors;
			}
			set
			{
				this._AnaliseCoordenadors.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseSureg_HistoricoAnaliseSuregAnexo", Storage="_HistoricoAnaliseSuregAnexos", ThisKey="Id", OtherKey="IdHistoricoAnaliseSureg")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseSureg_HistoricoCapacidadeDePagamento", Storage="_HistoricoCapacidadeDePagamentos", ThisKey="Id", OtherKey="IdHistoricoAnaliseSureg")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_HistoricoAnaliseSureg", Storage="_AnaliseSureg", ThisKey="IdAnaliseSureg", OtherKey="IdProposta", IsForeignKey=true)]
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
						previousValue.HistoricoAnaliseSuregs.Remove(this);
					}
					this._AnaliseSureg.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseSuregs.Add(this);
						this._IdAnaliseSureg = value.IdProposta;
					}
					else
					{
						this._IdAnaliseSureg = default(int);
					}
					this.SendPropertyChanged("AnaliseSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_HistoricoAnaliseSureg", Storage="_HistoricoProposta", ThisKey="IdHistoricoProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.HistoricoAnaliseSuregs.Remove(this);
					}
					this._HistoricoProposta.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseSuregs.Add(this);
						this._IdHistoricoProposta = value.Id;
					}
					else
					{
						this._IdHistoricoProposta = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("HistoricoProposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseTecnica_HistoricoAnaliseSureg", Storage="_HistoricoAnaliseTecnica", ThisKey="IdHistoricoAnaliseTecnica", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.HistoricoAnaliseSuregs.Remove(this);
					}
					this._HistoricoAnaliseTecnica.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseSuregs.Add(this);
						this._IdHistoricoAnaliseTecnica = value.Id;
					}
					else
					{
						this._IdHistoricoAnaliseTecnica = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("HistoricoAnaliseTecnica");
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
		
		private void attach_CapacidadeDePagamentos(CapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseSureg = this;
		}
		
		private void detach_CapacidadeDePagamentos(CapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseSureg = null;
		}
		
		private void attach_HistoricoAnaliseCoordenadors(HistoricoAnaliseCoordenador entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseSureg = this;
		}
		
		private void detach_HistoricoAnaliseCoordenadors(HistoricoAnaliseCoordenador entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseSureg = null;
		}
		
		private void attach_AnaliseCoordenadors(AnaliseCoordenador entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseSureg = this;
		}
		
		private void detach_AnaliseCoordenadors(AnaliseCoordenador entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseSureg = null;
		}
		
		private void attach_HistoricoAnaliseSuregAnexos(HistoricoAnaliseSuregAnexo entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseSureg = this;
		}
		
		private void detach_HistoricoAnaliseSuregAnexos(HistoricoAnaliseSuregAnexo entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseSureg = null;
		}
		
		private void attach_HistoricoCapacidadeDePagamentos(HistoricoCapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseSureg = this;
		}
		
		private void detach_HistoricoCapacidadeDePagamentos(HistoricoCapacidadeDePagamento entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseSureg = null;
		}
	}
}
