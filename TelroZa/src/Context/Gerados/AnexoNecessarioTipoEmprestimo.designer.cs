namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnexoNecessarioTipoEmprestimo")]
	public partial class AnexoNecessarioTipoEmprestimo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdTipoEmprestimo;
		
		private int _IdAnexoNecessario;
		
		private EntityRef<AnexoNecessario> _AnexoNecessario;
		
		private EntityRef<TipoEmprestimo> _TipoEmprestimo;
		
		public AnexoNecessarioTipoEmprestimo()
		{
			this._AnexoNecessario = default(EntityRef<AnexoNecessario>);
			this._TipoEmprestimo = default(EntityRef<TipoEmprestimo>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoEmprestimo", DbType="Int NOT NULL")]
		public int IdTipoEmprestimo
		{
			get
			{
				return this._IdTipoEmprestimo;
			}
			set
			{
				if ((this._IdTipoEmprestimo != value))
				{
					if (this._TipoEmprestimo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoEmprestimo = value;
					this.SendPropertyChanged("IdTipoEmprestimo");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnexoNecessario_AnexoNecessarioTipoEmprestimo", Storage="_AnexoNecessario", ThisKey="IdAnexoNecessario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.AnexoNecessarioTipoEmprestimos.Remove(this);
					}
					this._AnexoNecessario.Entity = value;
					if ((value != null))
					{
						value.AnexoNecessarioTipoEmprestimos.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoEmprestimo_AnexoNecessarioTipoEmprestimo", Storage="_TipoEmprestimo", ThisKey="IdTipoEmprestimo", OtherKey="Id", IsForeignKey=true)]
		public TipoEmprestimo TipoEmprestimo
		{
			get
			{
				return this._TipoEmprestimo.Entity;
			}
			set
			{
				TipoEmprestimo previousValue = this._TipoEmprestimo.Entity;
				if (((previousValue != value) 
							|| (this._TipoEmprestimo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoEmprestimo.Entity = null;
						previousValue.AnexoNecessarioTipoEmprestimos.Remove(this);
					}
					this._TipoEmprestimo.Entity = value;
					if ((value != null))
					{
						value.AnexoNecessarioTipoEmprestimos.Add(this);
						this._IdTipoEmprestimo = value.Id;
					}
					else
					{
						this._IdTipoEmprestimo = default(int);
					}
					this.SendPropertyChanged("TipoEmprestimo");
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
