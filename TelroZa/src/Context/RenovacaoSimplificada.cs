/*
 * Maps one row of dbo.RenovacaoSimplificada to an object whose column fields and three parent
 * references stay in step. Each scalar setter raises PropertyChanging before and PropertyChanged
 * after it writes, and only when the value actually differs, so LINQ to SQL change tracking and
 * bound views see every edit. The foreign key columns IdProposta, IdAssociado and IdTipoDeCultura
 * are shared by two paths. They can be written directly only while the matching EntityRef is
 * empty. Once a parent object is assigned, its setter rewrites the key from the parent's Id and
 * moves this row between the parents' RenovacaoSimplificadas collections.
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

	/// <summary>
	/// Each property marked with ColumnAttribute reads and writes its private Storage field, so
	/// LINQ to SQL fills the fields without running the setters.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RenovacaoSimplificada")]
	public class RenovacaoSimplificada : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _Id;
		
		private System.Nullable<int> _IdProposta;
		
		private int _IdAssociado;
		
		private int _IdTipoDeCultura;
		
		private System.DateTime _Data;
		
		private System.Nullable<System.DateTime> _DataDeCancelamento;
		
		/// <summary>
		/// Holds the loaded or assigned Associado; HasLoadedOrAssignedValue on it decides whether
		/// IdAssociado may still be set directly.
		/// </summary>
		private EntityRef<Associado> _Associado;
		
		private EntityRef<Proposta> _Proposta;
		
		private EntityRef<TipoCultura> _TipoCultura;
		
		#region Construtores

		/// <summary>
		/// Every EntityRef starts as its default, with no entity and HasLoadedOrAssignedValue
		/// false, so the key columns are writable until a parent is loaded or assigned.
		/// </summary>
		public RenovacaoSimplificada()
		{
			this._Associado = default(EntityRef<Associado>);
			this._Proposta = default(EntityRef<Proposta>);
			this._TipoCultura = default(EntityRef<TipoCultura>);
		}
		#endregion;

		/// <summary>
		/// Identity primary key: the database produces the value, and AutoSync.OnInsert copies it
		/// back into _Id after the insert. UpdateCheck.Never keeps this and every other column out
		/// of optimistic concurrency checks.
		/// </summary>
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
		
		/// <summary>
		/// Nullable because the Int column allows NULL, so a renewal may exist without a Proposta.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int")]
		public System.Nullable<int> IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				if ((this._IdProposta != value))
				{
					// Changing the key while a Proposta object is held would leave the key and the
					// reference disagreeing. The key must then be changed through the Proposta
					// property instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAssociado", DbType="Int NOT NULL")]
		public int IdAssociado
		{
			get
			{
				return this._IdAssociado;
			}
			set
			{
				if ((this._IdAssociado != value))
				{
					if (this._Associado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAssociado = value;
					this.SendPropertyChanged("IdAssociado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoDeCultura", DbType="Int NOT NULL")]
		public int IdTipoDeCultura
		{
			get
			{
				return this._IdTipoDeCultura;
			}
			set
			{
				if ((this._IdTipoDeCultura != value))
				{
					if (this._TipoCultura.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoDeCultura = value;
					this.SendPropertyChanged("IdTipoDeCultura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Data", DbType="DateTime NOT NULL")]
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
		
		/// <summary>
		/// A null value means the column is NULL, so no cancellation date is recorded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeCancelamento", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataDeCancelamento
		{
			get
			{
				return this._DataDeCancelamento;
			}
			set
			{
				if ((this._DataDeCancelamento != value))
				{
					this.SendPropertyChanging();
					this._DataDeCancelamento = value;
					this.SendPropertyChanged("DataDeCancelamento");
				}
			}
		}
		
		/// <summary>
		/// Links IdAssociado to Associado.Id. Assigning here is the way to change the key once a
		/// parent has been loaded or assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_RenovacaoSimplificada", Storage="_Associado", ThisKey="IdAssociado", OtherKey="Id", IsForeignKey=true)]
		public Associado Associado
		{
			get
			{
				return this._Associado.Entity;
			}
			set
			{
				Associado previousValue = this._Associado.Entity;
				// The body runs when the parent really changes. It also runs when nothing has been
				// assigned yet, so assigning null to an empty reference still marks it as assigned
				// and clears the key.
				if (((previousValue != value) 
							|| (this._Associado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. Any handler on the old parent's
						// collection that writes back to this property then finds previousValue
						// and value both null on a loaded reference, and does nothing.
						this._Associado.Entity = null;
						previousValue.RenovacaoSimplificadas.Remove(this);
					}
					// The new entity is stored before Add, so a write-back of the same parent
					// during Add meets previousValue equal to value and stops.
					this._Associado.Entity = value;
					if ((value != null))
					{
						value.RenovacaoSimplificadas.Add(this);
						// Example: assigning an Associado whose Id is 7 sets IdAssociado to 7,
						// while assigning null sets it to 0.
						this._IdAssociado = value.Id;
					}
					else
					{
						this._IdAssociado = default(int);
					}
					this.SendPropertyChanged("Associado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_RenovacaoSimplificada", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.RenovacaoSimplificadas.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.RenovacaoSimplificadas.Add(this);
						this._IdProposta = value.Id;
					}
					else
					{
						// For the nullable key, clearing the parent gives null rather than 0.
						this._IdProposta = default(Nullable<int>);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_RenovacaoSimplificada", Storage="_TipoCultura", ThisKey="IdTipoDeCultura", OtherKey="Id", IsForeignKey=true)]
		public TipoCultura TipoCultura
		{
			get
			{
				return this._TipoCultura.Entity;
			}
			set
			{
				TipoCultura previousValue = this._TipoCultura.Entity;
				if (((previousValue != value) 
							|| (this._TipoCultura.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoCultura.Entity = null;
						previousValue.RenovacaoSimplificadas.Remove(this);
					}
					this._TipoCultura.Entity = value;
					if ((value != null))
					{
						value.RenovacaoSimplificadas.Add(this);
						this._IdTipoDeCultura = value.Id;
					}
					else
					{
						this._IdTipoDeCultura = default(int);
					}
					this.SendPropertyChanged("TipoCultura");
				}
			}
		}

		#region INotifyPropertyChanging and INotifyPropertyChanged

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every property shares one empty-named PropertyChangingEventArgs, so listeners learn that
		/// something will change but not which property.
		/// </summary>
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
				// A new args object is built for each call, carrying the property name given by
				// the setter.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion;

		#region Construtor estático.
		
		/// <summary>
		/// This single instance is created once and reused for every PropertyChanging raise in this
		/// class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#endregion;

	}
}
#pragma warning restore 1591
