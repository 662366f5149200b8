/*
 * Maps a dbo.ParecerDoAnexoDoDossie row for LINQ to SQL: a free-text Parecer with an optional
 * Status and Data, attached to an Anexo, a Proposta and a Colaborador. Scalar setters notify
 * PropertyChanging before and PropertyChanged after each real change, so the DataContext can track
 * edits. Each of the three integer keys pairs with an EntityRef. Assigning the entity rewrites the
 * key and moves this row between the parents' ParecerDoAnexoDoDossies collections. Assigning the
 * key directly is allowed only while its reference is still empty.
 */
namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ParecerDoAnexoDoDossie")]
	public class ParecerDoAnexoDoDossie : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One nameless args object, shared across instances for every changing notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAnexo;
		
		private int _IdProposta;
		
		/// <summary>
		/// Holds the Colaborador's IdUsuario, per the association below, not a separate Colaborador
		/// Id.
		/// </summary>
		private int _IdColaborador;
		
		/// <summary>
		/// Nullable; the lifted != in the setter treats two nulls as equal, so setting null over
		/// null raises nothing.
		/// </summary>
		private System.Nullable<int> _Status;
		
		private System.Nullable<System.DateTime> _Data;
		
		/// <summary>
		/// C# string != compares by value, so assigning an equal string raises no events.
		/// </summary>
		private string _Parecer;

		private EntityRef<Anexo> _Anexo;

		private EntityRef<Colaborador> _Colaborador;

		private EntityRef<Proposta> _Proposta;

		public ParecerDoAnexoDoDossie()
		{
			// Empty references leave HasLoadedOrAssignedValue false, which is what lets IdAnexo,
			// IdProposta and IdColaborador be set directly on a new object.
			this._Anexo = default(EntityRef<Anexo>);
			this._Colaborador = default(EntityRef<Colaborador>);
			this._Proposta = default(EntityRef<Proposta>);
		}
		
		/// <summary>
		/// Database identity, copied back after insert by AutoSync.OnInsert; UpdateCheck.Never
		/// keeps every column out of concurrency checks.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAnexo", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdAnexo
		{
			get
			{
				return this._IdAnexo;
			}
			set
			{
				if ((this._IdAnexo != value))
				{
					// Example: with Anexo loaded as Id 4, setting IdAnexo to 6 throws
					// ForeignKeyReferenceAlreadyHasValueException; assigning a different Anexo is
					// the way to move the link.
					if (this._Anexo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaborador", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdColaborador
		{
			get
			{
				return this._IdColaborador;
			}
			set
			{
				if ((this._IdColaborador != value))
				{
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaborador = value;
					this.SendPropertyChanged("IdColaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Status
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Parecer", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Parecer
		{
			get
			{
				return this._Parecer;
			}
			set
			{
				if ((this._Parecer != value))
				{
					this.SendPropertyChanging();
					this._Parecer = value;
					this.SendPropertyChanged("Parecer");
				}
			}
		}
        
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ParecerDoAnexoDoDossie", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo.Entity;
				// Runs on a different value, or on any assignment while the reference is still
				// unloaded and unassigned, so the key is always written from the first assignment.
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Nulling the reference first means a callback from the old Anexo's
						// collection removal meets an unchanged null and returns.
						this._Anexo.Entity = null;
						previousValue.ParecerDoAnexoDoDossies.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						value.ParecerDoAnexoDoDossies.Add(this);
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		/// <summary>
		/// OtherKey is Colaborador.IdUsuario, so this row links to a Colaborador by that column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ParecerDoAnexoDoDossie", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador
		{
			get
			{
				return this._Colaborador.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador.Entity = null;
						previousValue.ParecerDoAnexoDoDossies.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.ParecerDoAnexoDoDossies.Add(this);
						// Example: a Colaborador whose IdUsuario is 9 sets _IdColaborador to 9
						// through the field, bypassing the guarded key setter.
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						// Null resets the key to 0 instead of keeping the previous Colaborador's
						// value.
						this._IdColaborador = default(int);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_ParecerDoAnexoDoDossie", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Proposta.Entity = null;
						previousValue.ParecerDoAnexoDoDossies.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.ParecerDoAnexoDoDossies.Add(this);
						// Copies Proposta.Id into the key field directly, since the IdProposta
						// setter would throw once this reference is assigned.
						this._IdProposta = value.Id;
					}
					else
					{
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write with the shared nameless args, so listeners can record original
		/// values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the write, naming the changed property; nothing happens without
		/// subscribers.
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
