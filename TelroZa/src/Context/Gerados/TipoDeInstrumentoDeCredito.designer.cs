namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoDeInstrumentoDeCredito")]
	public partial class TipoDeInstrumentoDeCredito : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Descricao;
		
		private EntitySet<DividaLiquidada> _DividaLiquidadas;
		
		private EntitySet<AnaliseSureg> _AnaliseSuregs;
		
		public TipoDeInstrumentoDeCredito()
		{
			this._DividaLiquidadas = new EntitySet<DividaLiquidada>(new Action<DividaLiquidada>(this.attach_DividaLiquidadas), new Action<DividaLiquidada>(this.detach_DividaLiquidadas));
			this._AnaliseSuregs = new EntitySet<AnaliseSureg>(new Action<AnaliseSureg>(this.attach_AnaliseSuregs), new Action<AnaliseSureg>(this.detach_AnaliseSuregs));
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeInstrumentoDeCredito_DividaLiquidada", Storage="_DividaLiquidadas", ThisKey="Id", OtherKey="IdTipoDeInstrumentoDeCredito")]
		public EntitySet<DividaLiquidada> DividaLiquidadas
		{
			get
			{
				return this._DividaLiquidadas;
			}
			set
			{
				this._DividaLiquidadas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeInstrumentoDeCredito_AnaliseSureg", Storage="_AnaliseSuregs", ThisKey="Id", OtherKey="IdTipoDeInstrumentoDeCredito")]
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
		
		private void attach_DividaLiquidadas(DividaLiquidada entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeInstrumentoDeCredito = this;
		}
		
		private void detach_DividaLiquidadas(DividaLiquidada entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeInstrumentoDeCredito = null;
		}
		
		private void attach_AnaliseSuregs(AnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeInstrumentoDeCredito = this;
		}
		
		private void detach_AnaliseSuregs(AnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeInstrumentoDeCredito = null;
		}
	}
}
