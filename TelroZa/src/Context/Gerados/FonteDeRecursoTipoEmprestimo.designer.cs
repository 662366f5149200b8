namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FonteDeRecursoTipoEmprestimo")]
	public partial class FonteDeRecursoTipoEmprestimo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdFonteDeRecurso;
		
		private int _IdTipoEmprestimo;
		
		private EntityRef<TipoEmprestimo> _TipoEmprestimo;
		
		private EntityRef<FonteDeRecurso> _FonteDeRecurso;
		
		public FonteDeRecursoTipoEmprestimo()
		{
			this._TipoEmprestimo = default(EntityRef<TipoEmprestimo>);
			this._FonteDeRecurso = default(EntityRef<FonteDeRecurso>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdFonteDeRecurso", DbType="Int NOT NULL")]
		public int IdFonteDeRecurso
		{
			get
			{
				return this._IdFonteDeRecurso;
			}
			set
			{
				if ((this._IdFonteDeRecurso != value))
				{
					if (this._FonteDeRecurso.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFonteDeRecurso = value;
					this.SendPropertyChanged("IdFonteDeRecurso");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoEmprestimo_FonteDeRecursoTipoEmprestimo", Storage="_TipoEmprestimo", ThisKey="IdTipoEmprestimo", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.FonteDeRecursoTipoEmprestimos.Remove(this);
					}
					this._TipoEmprestimo.Entity = value;
					if ((value != null))
					{
						value.FonteDeRecursoTipoEmprestimos.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FonteDeRecurso_FonteDeRecursoTipoEmprestimo", Storage="_FonteDeRecurso", ThisKey="IdFonteDeRecurso", OtherKey="Id", IsForeignKey=true)]
		public FonteDeRecurso FonteDeRecurso
		{
			get
			{
				return this._FonteDeRecurso.Entity;
			}
			set
			{
				FonteDeRecurso previousValue = this._FonteDeRecurso.Entity;
				if (((previousValue != value) 
							|| (this._FonteDeRecurso.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FonteDeRecurso.Entity = null;
						previousValue.FonteDeRecursoTipoEmprestimos.Remove(this);
					}
					this._FonteDeRecurso.Entity = value;
					if ((value != null))
					{
						value.FonteDeRecursoTipoEmprestimos.Add(this);
						this._IdFonteDeRecurso = value.Id;
					}
					else
					{
						this._IdFonteDeRecurso = default(int);
					}
					this.SendPropertyChanged("FonteDeRecurso");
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
