namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnexoNecessarioTipoGarantia")]
	public partial class AnexoNecessarioTipoGarantia : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdTipoGarantia;
		
		private int _IdAnexoNecessario;
		
		private EntityRef<AnexoNecessario> _AnexoNecessario;
		
		private EntityRef<TipoGarantia> _TipoGarantia;
		
		public AnexoNecessarioTipoGarantia()
		{
			this._AnexoNecessario = default(EntityRef<AnexoNecessario>);
			this._TipoGarantia = default(EntityRef<TipoGarantia>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoGarantia", DbType="Int NOT NULL")]
		public int IdTipoGarantia
		{
			get
			{
				return this._IdTipoGarantia;
			}
			set
			{
				if ((this._IdTipoGarantia != value))
				{
					if (this._TipoGarantia.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoGarantia = value;
					this.SendPropertyChanged("IdTipoGarantia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexoNecessario", DbType="Int NOT NULL")]
		public int IdAnexoNecessario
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_AnexoNecessarioTipoGarantia", Storage="_AnexoNecessario", ThisKey="IdAnexoNecessario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.AnexoNecessarioTipoGarantias.Remove(this);
					}
					this._AnexoNecessario.Entity = value;
					if ((value != null))
					{
						value.AnexoNecessarioTipoGarantias.Add(this);
						this._IdAnexoNecessario = value.Id;
					}
					else
					{
						this._IdAnexoNecessario = default(int);
					}
					this.SendPropertyChanged("AnexoNecessario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoGarantia_AnexoNecessarioTipoGarantia", Storage="_TipoGarantia", ThisKey="IdTipoGarantia", OtherKey="Id", IsForeignKey=true)]
		public TipoGarantia TipoGarantia
		{
			get
			{
				return this._TipoGarantia.Entity;
			}
			set
			{
				TipoGarantia previousValue = this._TipoGarantia.Entity;
				if (((previousValue != value) 
							|| (this._TipoGarantia.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoGarantia.Entity = null;
						previousValue.AnexoNecessarioTipoGarantias.Remove(this);
					}
					this._TipoGarantia.Entity = value;
					if ((value != null))
					{
						value.AnexoNecessarioTipoGarantias.Add(this);
						this._IdTipoGarantia = value.Id;
					}
					else
					{
						this._IdTipoGarantia = default(int);
					}
					this.SendPropertyChanged("TipoGarantia");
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
