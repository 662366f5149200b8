namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroCartaDefesa")]
	public partial class ProagroCartaDefesa : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProagroSumula;
		
		private EntityRef<ProagroSumula> _ProagroSumula;
		
		public ProagroCartaDefesa()
		{
			this._ProagroSumula = default(EntityRef<ProagroSumula>);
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
					this.SendPropertyChanging();
					this._IdProagroSumula = value;
					this.SendPropertyChanged("IdProagroSumula");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroSumula_ProagroCartaDefesa", Storage="_ProagroSumula", ThisKey="IdProagroSumula", OtherKey="IdProagroEnvioGerencia", IsForeignKey=true)]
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
						previousValue.ProagroCartaDefesa = null;
					}
					this._ProagroSumula.Entity = value;
					if ((value != null))
					{
						value.ProagroCartaDefesa = this;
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
}
