/*
 * Maps a row of dbo.DeclaracaoVinculada: a database-generated Id, a required link to a
 * TipoEmprestimo and an int Declaracao column. Many rows can point at the same TipoEmprestimo,
 * which lists them in its DeclaracaoVinculadas collection. The TipoEmprestimo setter keeps that
 * collection and the IdTipoEmprestimo key in agreement. Each setter raises PropertyChanging before
 * a real change and PropertyChanged after it, and nothing when the value is equal.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DeclaracaoVinculada")]
	public class DeclaracaoVinculada : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdTipoEmprestimo;
		
		/// <summary>
		/// A plain int column with no association mapped here, so setting it checks nothing and
		/// touches no other object.
		/// </summary>
		private int _Declaracao;

		private EntityRef<TipoEmprestimo> _TipoEmprestimo;

		public DeclaracaoVinculada()
		{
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
					// Once a TipoEmprestimo object is loaded or assigned, the key can only change
					// through the TipoEmprestimo property. Changing it here would put the two out
					// of step, so this throws.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Declaracao", DbType="Int NOT NULL")]
		public int Declaracao
		{
			get
			{
				return this._Declaracao;
			}
			set
			{
				if ((this._Declaracao != value))
				{
					this.SendPropertyChanging();
					this._Declaracao = value;
					this.SendPropertyChanged("Declaracao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoEmprestimo_DeclaracaoVinculada", Storage="_TipoEmprestimo", ThisKey="IdTipoEmprestimo", OtherKey="Id", IsForeignKey=true)]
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
						// Clearing the reference first lets a callback from the collection removal
						// see no change and stop.
						this._TipoEmprestimo.Entity = null;
						previousValue.DeclaracaoVinculadas.Remove(this);
					}
					this._TipoEmprestimo.Entity = value;
					if ((value != null))
					{
						value.DeclaracaoVinculadas.Add(this);
						// Written to the field directly because the IdTipoEmprestimo setter would
						// now throw. Example: switching to a TipoEmprestimo with Id 4 moves this
						// row into its collection and sets IdTipoEmprestimo to 4; assigning null
						// stores 0.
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
