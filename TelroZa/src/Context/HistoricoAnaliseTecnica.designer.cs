#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoAnaliseTecnica")]
	public class HistoricoAnaliseTecnica : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnaliseTecnica;
		
		private int _Versao;
		
		private System.DateTime _DataCriacao;
		
		private System.Nullable<System.DateTime> _DataPlantio;
		
		private bool _Empregador;
		
		private decimal _AreaFinanciada;
		
		private string _Observacao;
		
		private System.Nullable<System.DateTime> _DataEnviadoSureg;
		
		private string _ObservacaoSureg;
		
		private int _IdMatricula;
		
		private System.Nullable<int> _IdHistoricoProposta;
		
		private EntitySet<AnaliseSureg> _AnaliseSuregs;
		
		private EntitySet<HistoricoAnaliseSureg> _HistoricoAnaliseSuregs;
		
		private EntitySet<HistoricoAnaliseTecnicaAnexo> _HistoricoAnaliseTecnicaAnexos;
		
		private EntitySet<HistoricoAnaliseTecnicaMatricula> _HistoricoAnaliseTecnicaMatriculas;
		
		private EntityRef<AnaliseTecnica> _AnaliseTecnica;
		
		private EntityRef<HistoricoProposta> _HistoricoProposta;
		public HistoricoAnaliseTecnica()
		{
			this._AnaliseSuregs = new EntitySet<AnaliseSureg>(new Action<AnaliseSureg>(this.attach_AnaliseSuregs), new Action<AnaliseSureg>(this.detach_AnaliseSuregs));
			this._HistoricoAnaliseSuregs = new EntitySet<HistoricoAnaliseSureg>(new Action<HistoricoAnaliseSureg>(this.attach_HistoricoAnaliseSuregs), new Action<HistoricoAnaliseSureg>(this.detach_HistoricoAnaliseSuregs));
			this._HistoricoAnaliseTecnicaAnexos = new EntitySet<HistoricoAnaliseTecnicaAnexo>(new Action<HistoricoAnaliseTecnicaAnexo>(this.attach_HistoricoAnaliseTecnicaAnexos), new Action<HistoricoAnaliseTecnicaAnexo>(this.detach_HistoricoAnaliseTecnicaAnexos));
			this._HistoricoAnaliseTecnicaMatriculas = new EntitySet<HistoricoAnaliseTecnicaMatricula>(new Action<HistoricoAnaliseTecnicaMatricula>(this.attach_HistoricoAnaliseTecnicaMatriculas), new Action<HistoricoAnaliseTecnicaMatricula>(this.detach_HistoricoAnaliseTecnicaMatriculas));
			this._AnaliseTecnica = default(EntityRef<AnaliseTecnica>);
			this._HistoricoProposta = default(EntityRef<HistoricoProposta>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnaliseTecnica", DbType="Int NOT NULL")]
		public int IdAnaliseTecnica
		{
			get
			{
				return this._IdAnaliseTecnica;
			}
			set
			{
				if ((this._IdAnaliseTecnica != value))
				{
					if (this._AnaliseTecnica.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnaliseTecnica = value;
					this.SendPropertyChanged("IdAnaliseTecnica");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataPlantio", DbType="Date")]
		public System.Nullable<System.DateTime> DataPlantio
		{
			get
			{
				return this._DataPlantio;
			}
			set
			{
				if ((this._DataPlantio != value))
				{
					this.SendPropertyChanging();
					this._DataPlantio = value;
					this.SendPropertyChanged("DataPlantio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Empregador", DbType="Bit NOT NULL")]
		public bool Empregador
		{
			get
			{
				return this._Empregador;
			}
			set
			{
				if ((this._Empregador != value))
				{
					this.SendPropertyChanging();
					this._Empregador = value;
					this.SendPropertyChanged("Empregador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AreaFinanciada", DbType="Decimal(18,2) NOT NULL")]
		public decimal AreaFinanciada
		{
			get
			{
				return this._AreaFinanciada;
			}
			set
			{
				if ((this._AreaFinanciada != value))
				{
					this.SendPropertyChanging();
					this._AreaFinanciada = value;
					this.SendPropertyChanged("AreaFinanciada");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataEnviadoSureg", DbType="DateTime")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ObservacaoSureg", DbType="VarChar(MAX)")]
		public string ObservacaoSureg
		{
			get
			{
				return this._ObservacaoSureg;
			}
			set
			{
				if ((this._ObservacaoSureg != value))
				{
					this.SendPropertyChanging();
					this._ObservacaoSureg = value;
					this.SendPropertyChanged("ObservacaoSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdMatricula", DbType="Int NOT NULL")]
		public int IdMatricula
		{
			get
			{
				return this._IdMatricula;
			}
			set
			{
				if ((this._IdMatricula != value))
				{
					this.SendPropertyChanging();
					this._IdMatricula = value;
					this.SendPropertyChanged("IdMatricula");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseTecnica_AnaliseSureg", Storage="_AnaliseSuregs", ThisKey="Id", OtherKey="IdHistoricoAnaliseTecnica")]
		public EntitySet<AnaliseSureg> AnaliseSuregs
		{
			get
			{
				return this._AnaliseSuregs;
			}
			set
			{
				this._AnaliseSuregs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseTecnica_HistoricoAnaliseSureg", Storage="_HistoricoAnaliseSuregs", ThisKey="Id", OtherKey="IdHistoricoAnaliseTecnica")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseTecnica_HistoricoAnaliseTecnicaAnexo", Storage="_HistoricoAnaliseTecnicaAnexos", ThisKey="Id", OtherKey="IdHistoricoAnaliseTecnica")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseTecnica_HistoricoAnaliseTecnicaMatricula", Storage="_HistoricoAnaliseTecnicaMatriculas", ThisKey="Id", OtherKey="IdHistoricoAnaliseTecnica")]
		public EntitySet<HistoricoAnaliseTecnicaMatricula> HistoricoAnaliseTecnicaMatriculas
		{
			get
			{
				return this._HistoricoAnaliseTecnicaMatriculas;
			}
			set
			{
				this._HistoricoAnaliseTecnicaMatriculas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseTecnica_HistoricoAnaliseTecnica", Storage="_AnaliseTecnica", ThisKey="IdAnaliseTecnica", OtherKey="IdProposta", IsForeignKey=true)]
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
						previousValue.HistoricoAnaliseTecnicas.Remove(this);
					}
					this._AnaliseTecnica.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseTecnicas.Add(this);
						this._IdAnaliseTecnica = value.IdProposta;
					}
					else
					{
						this._IdAnaliseTecnica = default(int);
					}
					this.SendPropertyChanged("AnaliseTecnica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoProposta_HistoricoAnaliseTecnica", Storage="_HistoricoProposta", ThisKey="IdHistoricoProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.HistoricoAnaliseTecnicas.Remove(this);
					}
					this._HistoricoProposta.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseTecnicas.Add(this);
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
		
		private void attach_AnaliseSuregs(AnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseTecnica = this;
		}
		
		private void detach_AnaliseSuregs(AnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseTecnica = null;
		}
		
		private void attach_HistoricoAnaliseSuregs(HistoricoAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseTecnica = this;
		}
		
		private void detach_HistoricoAnaliseSuregs(HistoricoAnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseTecnica = null;
		}
		
		private void attach_HistoricoAnaliseTecnicaAnexos(HistoricoAnaliseTecnicaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseTecnica = this;
		}
		
		private void detach_HistoricoAnaliseTecnicaAnexos(HistoricoAnaliseTecnicaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseTecnica = null;
		}
		
		private void attach_HistoricoAnaliseTecnicaMatriculas(HistoricoAnaliseTecnicaMatricula entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseTecnica = this;
		}
		
		private void detach_HistoricoAnaliseTecnicaMatriculas(HistoricoAnaliseTecnicaMatricula entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoAnaliseTecnica = null;
		}
	}
}
#pragma warning restore 1591
