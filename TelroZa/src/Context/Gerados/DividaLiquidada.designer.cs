namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DividaLiquidada")]
	public partial class DividaLiquidada : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdTipoDeInstrumentoDeCredito;
		
		private string _NumeroDoTitulo;
		
		private System.DateTime _DataDaCelebracao;
		
		private System.DateTime _DataDeVencimento;
		
		private decimal _ValorOriginal;
		
		private EntitySet<TermoDeQuitacao> _TermoDeQuitacaos;
		
		private EntityRef<TipoDeInstrumentoDeCredito> _TipoDeInstrumentoDeCredito;
		
		public DividaLiquidada()
		{
			this._TermoDeQuitacaos = new EntitySet<TermoDeQuitacao>(new Action<TermoDeQuitacao>(this.attach_TermoDeQuitacaos), new Action<TermoDeQuitacao>(this.detach_TermoDeQuitacaos));
			this._TipoDeInstrumentoDeCredito = default(EntityRef<TipoDeInstrumentoDeCredito>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoDeInstrumentoDeCredito", DbType="Int NOT NULL")]
		public int IdTipoDeInstrumentoDeCredito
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_NumeroDoTitulo", DbType="VarChar(MAX)")]
		public string NumeroDoTitulo
		{
			get
			{
				return this._NumeroDoTitulo;
			}
			set
			{
				if ((this._NumeroDoTitulo != value))
				{
					this.SendPropertyChanging();
					this._NumeroDoTitulo = value;
					this.SendPropertyChanged("NumeroDoTitulo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDaCelebracao", DbType="DateTime NOT NULL")]
		public System.DateTime DataDaCelebracao
		{
			get
			{
				return this._DataDaCelebracao;
			}
			set
			{
				if ((this._DataDaCelebracao != value))
				{
					this.SendPropertyChanging();
					this._DataDaCelebracao = value;
					this.SendPropertyChanged("DataDaCelebracao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeVencimento", DbType="DateTime NOT NULL")]
		public System.DateTime DataDeVencimento
		{
			get
			{
				return this._DataDeVencimento;
			}
			set
			{
				if ((this._DataDeVencimento != value))
				{
					this.SendPropertyChanging();
					this._DataDeVencimento = value;
					this.SendPropertyChanged("DataDeVencimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorOriginal", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorOriginal
		{
			get
			{
				return this._ValorOriginal;
			}
			set
			{
				if ((this._ValorOriginal != value))
				{
					this.SendPropertyChanging();
					this._ValorOriginal = value;
					this.SendPropertyChanged("ValorOriginal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DividaLiquidada_TermoDeQuitacao", Storage="_TermoDeQuitacaos", ThisKey="Id", OtherKey="IdDividaLiquidada")]
		public EntitySet<TermoDeQuitacao> TermoDeQuitacaos
		{
			get
			{
				return this._TermoDeQuitacaos;
			}
			set
			{
				this._TermoDeQuitacaos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeInstrumentoDeCredito_DividaLiquidada", Storage="_TipoDeInstrumentoDeCredito", ThisKey="IdTipoDeInstrumentoDeCredito", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.DividaLiquidadas.Remove(this);
					}
					this._TipoDeInstrumentoDeCredito.Entity = value;
					if ((value != null))
					{
						value.DividaLiquidadas.Add(this);
						this._IdTipoDeInstrumentoDeCredito = value.Id;
					}
					else
					{
						this._IdTipoDeInstrumentoDeCredito = default(int);
					}
					this.SendPropertyChanged("TipoDeInstrumentoDeCredito");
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
		
		private void attach_TermoDeQuitacaos(TermoDeQuitacao entity)
		{
			this.SendPropertyChanging();
			entity.DividaLiquidada = this;
		}
		
		private void detach_TermoDeQuitacaos(TermoDeQuitacao entity)
		{
			this.SendPropertyChanging();
			entity.DividaLiquidada = null;
		}
	}
}
