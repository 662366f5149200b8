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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoAnaliseTecnicaMatricula")]
	public class HistoricoAnaliseTecnicaMatricula : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdHistoricoAnaliseTecnica;
		
		private decimal _AreaFinanciada;
		
		private string _NumeroMatricula;
		
		private string _OficioDescricao;
		
		private decimal _AreaTotal;
		
		private System.DateTime _DataCriacao;
		
		private string _DescricaoDoImovelBeneficiado;
		
		private EntityRef<HistoricoAnaliseTecnica> _HistoricoAnaliseTecnica;
		public HistoricoAnaliseTecnicaMatricula()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdHistoricoAnaliseTecnica", DbType="Int NOT NULL")]
		public int IdHistoricoAnaliseTecnica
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_NumeroMatricula", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string NumeroMatricula
		{
			get
			{
				return this._NumeroMatricula;
			}
			set
			{
				if ((this._NumeroMatricula != value))
				{
					this.SendPropertyChanging();
					this._NumeroMatricula = value;
					this.SendPropertyChanged("NumeroMatricula");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_OficioDescricao", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string OficioDescricao
		{
			get
			{
				return this._OficioDescricao;
			}
			set
			{
				if ((this._OficioDescricao != value))
				{
					this.SendPropertyChanging();
					this._OficioDescricao = value;
					this.SendPropertyChanged("OficioDescricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AreaTotal", DbType="Decimal(18,2) NOT NULL")]
		public decimal AreaTotal
		{
			get
			{
				return this._AreaTotal;
			}
			set
			{
				if ((this._AreaTotal != value))
				{
					this.SendPropertyChanging();
					this._AreaTotal = value;
					this.SendPropertyChanged("AreaTotal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataCriacao", DbType="Date NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DescricaoDoImovelBeneficiado", DbType="VarChar(MAX)")]
		public string DescricaoDoImovelBeneficiado
		{
			get
			{
				return this._DescricaoDoImovelBeneficiado;
			}
			set
			{
				if ((this._DescricaoDoImovelBeneficiado != value))
				{
					this.SendPropertyChanging();
					this._DescricaoDoImovelBeneficiado = value;
					this.SendPropertyChanged("DescricaoDoImovelBeneficiado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseTecnica_HistoricoAnaliseTecnicaMatricula", Storage="_HistoricoAnaliseTecnica", ThisKey="IdHistoricoAnaliseTecnica", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.HistoricoAnaliseTecnicaMatriculas.Remove(this);
					}
					this._HistoricoAnaliseTecnica.Entity = value;
					if ((value != null))
					{
						value.HistoricoAnaliseTecnicaMatriculas.Add(this);
						this._IdHistoricoAnaliseTecnica = value.Id;
					}
					else
					{
						this._IdHistoricoAnaliseTecnica = default(int);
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
	}
}
#pragma warning restore 1591
