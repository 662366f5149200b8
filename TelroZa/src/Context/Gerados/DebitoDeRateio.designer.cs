namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DebitoDeRateio")]
	public partial class DebitoDeRateio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _IdProposta;
		
		private int _IdRateio;
		
		private int _IdColaborador;
		
		private string _Descricao;
		
		private decimal _Valor;
		
		private System.DateTime _DataDeDebito;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<Rateio> _Rateio;
		
		private EntityRef<Proposta> _Proposta;
		
		public DebitoDeRateio()
		{
			this._Colaborador = default(EntityRef<Colaborador>);
			this._Rateio = default(EntityRef<Rateio>);
			this._Proposta = default(EntityRef<Proposta>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int")]
		public System.Nullable<int> IdProposta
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdRateio", DbType="Int NOT NULL")]
		public int IdRateio
		{
			get
			{
				return this._IdRateio;
			}
			set
			{
				if ((this._IdRateio != value))
				{
					if (this._Rateio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdRateio = value;
					this.SendPropertyChanged("IdRateio");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Descricao", DbType="VarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._Valor = value;
					this.SendPropertyChanged("Valor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeDebito", DbType="DateTime NOT NULL")]
		public System.DateTime DataDeDebito
		{
			get
			{
				return this._DataDeDebito;
			}
			set
			{
				if ((this._DataDeDebito != value))
				{
					this.SendPropertyChanging();
					this._DataDeDebito = value;
					this.SendPropertyChanged("DataDeDebito");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DebitoDeRateio", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.DebitoDeRateios.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.DebitoDeRateios.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Rateio_DebitoDeRateio", Storage="_Rateio", ThisKey="IdRateio", OtherKey="Id", IsForeignKey=true)]
		public Rateio Rateio
		{
			get
			{
				return this._Rateio.Entity;
			}
			set
			{
				Rateio previousValue = this._Rateio.Entity;
				if (((previousValue != value) 
							|| (this._Rateio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Rateio.Entity = null;
						previousValue.DebitoDeRateios.Remove(this);
					}
					this._Rateio.Entity = value;
					if ((value != null))
					{
						value.DebitoDeRateios.Add(this);
						this._IdRateio = value.Id;
					}
					else
					{
						this._IdRateio = default(int);
					}
					this.SendPropertyChanged("Rateio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_DebitoDeRateio", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.DebitoDeRateios.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.DebitoDeRateios.Add(this);
						this._IdProposta = value.Id;
					}
					else
					{
						this._IdProposta = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		private void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		private void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
