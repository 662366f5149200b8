/*
 * Maps a dbo.Registro row for LINQ to SQL: a Numero, Matricula, Livro and Nome, all required, tied
 * to one TermoDeQuitacao. The foreign key IdTermoDeQuitacao matches TermoDeQuitacao.IdProposta,
 * not an Id column, so assigning the reference copies IdProposta into it. The reference setter
 * also moves this row between the old and new TermoDeQuitacao's Registros collections. The key
 * setter throws once the reference is loaded or assigned. Every scalar write is wrapped in
 * PropertyChanging and PropertyChanged notifications.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Registro")]
	public class Registro : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance serves every changing notification, with an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdTermoDeQuitacao;
		
		private string _Numero;
		
		private string _Matricula;
		
		private string _Livro;
		
		private string _Nome;
		
		private EntityRef<TermoDeQuitacao> _TermoDeQuitacao;
		
		public Registro()
		{
			this._TermoDeQuitacao = default(EntityRef<TermoDeQuitacao>);
		}
		
		/// <summary>
		/// Generated by the database; after insert, AutoSync copies the new identity back into Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTermoDeQuitacao", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdTermoDeQuitacao
		{
			get
			{
				return this._IdTermoDeQuitacao;
			}
			set
			{
				if ((this._IdTermoDeQuitacao != value))
				{
					// Keeps the key from drifting away from a loaded or assigned TermoDeQuitacao;
					// change the TermoDeQuitacao property instead.
					if (this._TermoDeQuitacao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTermoDeQuitacao = value;
					this.SendPropertyChanged("IdTermoDeQuitacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Numero", DbType="VarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Numero
		{
			get
			{
				return this._Numero;
			}
			set
			{
				// Strings are compared by value, so setting an equal string raises no
				// notification.
				if ((this._Numero != value))
				{
					this.SendPropertyChanging();
					this._Numero = value;
					this.SendPropertyChanged("Numero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Matricula", DbType="VarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Matricula
		{
			get
			{
				return this._Matricula;
			}
			set
			{
				if ((this._Matricula != value))
				{
					this.SendPropertyChanging();
					this._Matricula = value;
					this.SendPropertyChanged("Matricula");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Livro", DbType="VarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Livro
		{
			get
			{
				return this._Livro;
			}
			set
			{
				if ((this._Livro != value))
				{
					this.SendPropertyChanging();
					this._Livro = value;
					this.SendPropertyChanged("Livro");
				}
			}
		}
		
		/// <summary>
		/// Unbounded VarChar(MAX), unlike the 255-character limit on the other three text columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nome", DbType="VarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TermoDeQuitacao_Registro", Storage="_TermoDeQuitacao", ThisKey="IdTermoDeQuitacao", OtherKey="IdProposta", IsForeignKey=true)]
		public TermoDeQuitacao TermoDeQuitacao
		{
			get
			{
				return this._TermoDeQuitacao.Entity;
			}
			set
			{
				TermoDeQuitacao previousValue = this._TermoDeQuitacao.Entity;
				// Runs for a different value, or for any value while the reference is still
				// unloaded, so a first null assignment still counts.
				if (((previousValue != value) 
							|| (this._TermoDeQuitacao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the removal, so a call back into this setter from the old
						// collection sees no previous value.
						this._TermoDeQuitacao.Entity = null;
						previousValue.Registros.Remove(this);
					}
					this._TermoDeQuitacao.Entity = value;
					if ((value != null))
					{
						value.Registros.Add(this);
						// Writes the field directly, because the IdTermoDeQuitacao setter would
						// throw now that the reference is assigned. A TermoDeQuitacao with
						// IdProposta 31 makes IdTermoDeQuitacao 31.
						this._IdTermoDeQuitacao = value.IdProposta;
					}
					else
					{
						// With no TermoDeQuitacao, the NOT NULL key falls back to 0.
						this._IdTermoDeQuitacao = default(int);
					}
					this.SendPropertyChanged("TermoDeQuitacao");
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
