namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoDeSeguro")]
	public partial class TipoDeSeguro : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private EntitySet<AnaliseSureg> _AnaliseSuregs;
		
		public TipoDeSeguro()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._Nome = value;
					this.SendPropertyChanged("Nome");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeSeguro_AnaliseSureg", Storage="_AnaliseSuregs", ThisKey="Id", OtherKey="IdTipoDeSeguro")]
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
		
		private void attach_AnaliseSuregs(AnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeSeguro = this;
		}
		
		private void detach_AnaliseSuregs(AnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeSeguro = null;
		}
	}
}
