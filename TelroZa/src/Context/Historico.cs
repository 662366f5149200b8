/*
 * Maps each row of the dbo.Historico table to an object through LINQ to SQL attributes, with one
 * property per column and two references to a Proposta and a Usuario. Every setter raises
 * PropertyChanging before it writes and PropertyChanged after, so a listener can see the old state
 * and then the new one. The IdProposta and IdUsuario keys are tied to the Proposta and Usuario
 * references. Once a reference is loaded or assigned, its key can only change by assigning the
 * reference. Assigning a reference updates the key and moves this row between the old and new
 * parent's Historicos collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Historico")]
	public class Historico : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name is reused for every
		/// PropertyChanging event, so no allocation happens per change, and the event does not say
		/// which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProposta;
		
		private int _IdUsuario;
		
		private System.DateTime _Data;
		
		private int _Status;
		
		private int _Tipo;
		
		private bool _OcultarNoTimeline;
		
		private EntityRef<Proposta> _Proposta;
		
		private EntityRef<Usuario> _Usuario;
		
		/// <summary>
		/// EntityRef is a struct, so its default holds no entity and reports
		/// HasLoadedOrAssignedValue as false until a load or an assignment happens.
		/// </summary>
		public Historico()
		{
			this._Proposta = default(EntityRef<Proposta>);
			this._Usuario = default(EntityRef<Usuario>);
		}
		
		/// <summary>
		/// The database generates this identity key, and AutoSync.OnInsert reads it back into _Id
		/// after an insert. UpdateCheck.Never here and on the other columns keeps them out of
		/// optimistic concurrency checks.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProposta", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				if ((this._IdProposta != value))
				{
					// Once Proposta has been loaded or assigned, the key may only change through
					// that reference. For example, with Proposta loaded and IdProposta at 5,
					// setting 6 throws. Setting 5 again does nothing, because the equality test
					// runs first.
					if (this._Proposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUsuario", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._IdUsuario = value;
					this.SendPropertyChanged("IdUsuario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tipo", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Tipo
		{
			get
			{
				return this._Tipo;
			}
			set
			{
				if ((this._Tipo != value))
				{
					this.SendPropertyChanging();
					this._Tipo = value;
					this.SendPropertyChanged("Tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OcultarNoTimeline", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool OcultarNoTimeline
		{
			get
			{
				return this._OcultarNoTimeline;
			}
			set
			{
				if ((this._OcultarNoTimeline != value))
				{
					this.SendPropertyChanging();
					this._OcultarNoTimeline = value;
					this.SendPropertyChanged("OcultarNoTimeline");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_Historico", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				// The setter also runs when the value is unchanged but the reference was never
				// loaded or assigned. Assigning null the first time still marks the reference as
				// assigned and zeroes the key.
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the parent's collection removes this
						// row. If that removal calls back into this setter with null, it then
						// finds nothing left to detach.
						this._Proposta.Entity = null;
						previousValue.Historicos.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.Historicos.Add(this);
						// The backing field is written directly. The IdProposta setter would throw
						// at this point, because the reference now counts as assigned. For
						// example, assigning a Proposta whose Id is 7 sets IdProposta to 7.
						this._IdProposta = value.Id;
					}
					else
					{
						// Detaching the Proposta resets the key to 0, the default for int.
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Historico", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Historicos.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.Historicos.Add(this);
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
		
		/// <summary>
		/// This is called before the field is written, so a listener such as a DataContext change
		/// tracker can record the original values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object carries the property name, so listeners learn which property changed.
		/// Nothing happens when no handler is attached.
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
