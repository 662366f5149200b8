/*
 * Maps a row of dbo.AcessoAoRepositorio as a LINQ to SQL entity with an identity key, the owning
 * Repositorio's id and an integer user type. Each setter acts only when the value differs. It
 * raises PropertyChanging before storing and PropertyChanged after, so a change tracker can
 * capture the old state. IdRepositorio and the Repositorio association share state: assigning the
 * association rewrites the key and updates the parent's AcessoAoRepositorios collection.
 */
#pragma warning disable 1591
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using ParceiroRural.Domain.Contas.Enums;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AcessoAoRepositorio")]
	public partial class AcessoAoRepositorio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single instance with an empty property name serves every PropertyChanging call, so
		/// raising it allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdRepositorio;

		private int _TipoUsuario;

		private EntityRef<Repositorio> _Repositorio;

		public AcessoAoRepositorio()
		{
			this._Repositorio = default(EntityRef<Repositorio>);
		}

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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRepositorio", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdRepositorio
		{
			get
			{
				return this._IdRepositorio;
			}
			set
			{
				if ((this._IdRepositorio != value))
				{
					// Once the association holds an entity, changing only the key would contradict
					// it, so this throws; change the Repositorio property instead.
					if (this._Repositorio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdRepositorio = value;
					this.SendPropertyChanged("IdRepositorio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoUsuario", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int TipoUsuario
		{
			get
			{
				return this._TipoUsuario;
			}
			set
			{
				if ((this._TipoUsuario != value))
				{
					this.SendPropertyChanging();
					this._TipoUsuario = value;
					this.SendPropertyChanged("TipoUsuario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Repositorio_AcessoAoRepositorio", Storage="_Repositorio", ThisKey="IdRepositorio", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Repositorio Repositorio
		{
			get
			{
				return this._Repositorio.Entity;
			}
			set
			{
				Repositorio previousValue = this._Repositorio.Entity;
				// Also proceeds when the reference was never loaded or assigned, so a first
				// assignment is recorded even if it equals the current, unloaded value.
				if (((previousValue != value) 
							|| (this._Repositorio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old parent drops this row from its collection, keeping both sides of the
					// relationship consistent.
					if ((previousValue != null))
					{
						this._Repositorio.Entity = null;
						previousValue.AcessoAoRepositorios.Remove(this);
					}
					this._Repositorio.Entity = value;
					if ((value != null))
					{
						value.AcessoAoRepositorios.Add(this);
						this._IdRepositorio = value.Id;
					}
					else
					{
						// Null resets the key to 0; with DeleteOnNull set on the association, the
						// context deletes the orphaned row on submit.
						this._IdRepositorio = default(int);
					}
					this.SendPropertyChanged("Repositorio");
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
#pragma warning restore 1591
