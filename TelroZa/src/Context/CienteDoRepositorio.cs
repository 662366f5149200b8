/*
 * Maps a row of dbo.CienteDoRepositorio for LINQ to SQL, linking one Repositorio and one Usuario
 * by their ids with an optional date. Each link is held twice, as a raw id column and as an
 * EntityRef. The reference setters write the id field directly, and the id setters refuse to
 * change once the reference is loaded or assigned, so the two copies agree. Setting a reference
 * also moves this object between the old and new parent's CienteDoRepositorios collections.
 */
#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CienteDoRepositorio")]
	public  partial class CienteDoRepositorio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdRepositorio;
		
		/// <summary>
		/// Data is the only nullable column here; the != in its setter compares lifted nullables,
		/// so null to null is a no-op while null to a date counts as a change.
		/// </summary>
		private System.Nullable<System.DateTime> _Data;
		
		private int _IdUsuario;
		
		private EntityRef<Repositorio> _Repositorio;
		
		private EntityRef<Usuario> _Usuario;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdRepositorioChanging(int value);
		partial void OnIdRepositorioChanged();
		partial void OnDataChanging(System.Nullable<System.DateTime> value);
		partial void OnDataChanged();
		partial void OnIdUsuarioChanging(int value);
		partial void OnIdUsuarioChanged();
		#endregion
		
		#region Construtores
		public CienteDoRepositorio()
		{
			this._Repositorio = default(EntityRef<Repositorio>);
			this._Usuario = default(EntityRef<Usuario>);
			OnCreated();
		}
		#endregion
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdRepositorio", DbType="Int NOT NULL")]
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
					// Once the Repositorio reference is loaded or assigned, changing the raw id
					// would leave the two disagreeing, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException; relink through the Repositorio
					// property instead.
					if (this._Repositorio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdRepositorioChanging(value);
					this.SendPropertyChanging();
					this._IdRepositorio = value;
					this.SendPropertyChanged("IdRepositorio");
					this.OnIdRepositorioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Data", DbType="DateTime")]
		public System.Nullable<System.DateTime> Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.OnDataChanging(value);
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
					this.OnDataChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuario", DbType="Int NOT NULL")]
		public int IdUsuario
		{
			get
			{
				return this._IdUsuario;
			}
			set
			{
				if ((this._IdUsuario != value))
				{
					if (this._Usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUsuarioChanging(value);
					this.SendPropertyChanging();
					this._IdUsuario = value;
					this.SendPropertyChanged("IdUsuario");
					this.OnIdUsuarioChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting Repositorio to null marks this row for deletion at
		/// SubmitChanges instead of leaving it without a parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Repositorio_CienteDoRepositorio", Storage="_Repositorio", ThisKey="IdRepositorio", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Repositorio Repositorio
		{
			get
			{
				return this._Repositorio.Entity;
			}
			set
			{
				Repositorio previousValue = this._Repositorio.Entity;
				if (((previousValue != value) 
							|| (this._Repositorio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove is called on the old parent's
						// collection, so a detach callback that reaches back into this setter sees
						// no previous value.
						this._Repositorio.Entity = null;
						previousValue.CienteDoRepositorios.Remove(this);
					}
					this._Repositorio.Entity = value;
					if ((value != null))
					{
						value.CienteDoRepositorios.Add(this);
						// The id is written to the field, not through IdRepositorio, because that
						// setter would throw now that the reference is assigned; a Repositorio
						// with Id 7 gives _IdRepositorio = 7, and no IdRepositorio change event is
						// raised.
						this._IdRepositorio = value.Id;
					}
					else
					{
						// Clearing the reference resets the id to 0, the default of int.
						this._IdRepositorio = default(int);
					}
					this.SendPropertyChanged("Repositorio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_CienteDoRepositorio", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Usuario Usuario
		{
			get
			{
				return this._Usuario.Entity;
			}
			set
			{
				Usuario previousValue = this._Usuario.Entity;
				if (((previousValue != value) 
							|| (this._Usuario.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Usuario.Entity = null;
						previousValue.CienteDoRepositorios.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.CienteDoRepositorios.Add(this);
						// Same as for Repositorio: a Usuario with Id 12 sets _IdUsuario to 12, and
						// assigning null below resets it to 0, with DeleteOnNull marking the row
						// for deletion.
						this._IdUsuario = value.Id;
					}
					else
					{
						this._IdUsuario = default(int);
					}
					this.SendPropertyChanged("Usuario");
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
		
		/// <summary>
		/// Raised with the name of the changed property, for example "Repositorio" after a
		/// reference change.
		/// </summary>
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
