/*
 * Maps one row of dbo.Garantia for LINQ to SQL: a row tied to a Proposta and a TipoGarantia, and
 * optionally to a Matricula and an Avalista. Each link is held twice, as a raw key column and as
 * an EntityRef, and each association setter keeps the two in step while moving this object between
 * the parents' Garantias collections. A key setter throws once its reference has been loaded or
 * assigned, so from then on a link is changed through the reference property. Every setter skips
 * equal values and otherwise brackets the store with PropertyChanging and PropertyChanged.
 */
namespace TelroZa.Context
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using TelroZa.Context;
    
    
    [global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(GarantiaMetadata))]
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Garantia")]
    public class Garantia : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// A single shared argument object with an empty property name is sent with every
		/// PropertyChanging event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProposta;
		
		private int _IdTipoGarantia;

		/// <summary>
		/// IdMatricula and IdAvalista are nullable, so a row may have no Matricula or Avalista;
		/// clearing those references writes null, while clearing Proposta or TipoGarantia writes 0
		/// into a key that cannot be null.
		/// </summary>
		private System.Nullable<int> _IdMatricula;
		
		private int? _IdAvalista;
		
		private int? _Grau;

		private string _JustificativaGrau;

		private int? _Reforco;

		private EntityRef<Proposta> _Proposta;
		
		private EntityRef<TipoGarantia> _TipoGarantia;

		private EntityRef<Matricula> _Matricula;
		
		private EntityRef<Avalista> _Avalista;
		
		public Garantia()
		{
			// Only two references are set here; the Matricula and Avalista EntityRef fields still
			// start at the struct default, which is the same empty, unloaded state.
			this._Proposta = default(EntityRef<Proposta>);
			this._TipoGarantia = default(EntityRef<TipoGarantia>);
		}

		/// <summary>
		/// The key comes from the database identity and is read back after insert;
		/// UpdateCheck.Never keeps every column out of concurrency checks on update.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL")]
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
					// Once Proposta is loaded or assigned, writing a different key throws; for
					// example, after Proposta = p with p.Id 5, setting IdProposta = 7 throws,
					// while setting 5 passes the equality test and does nothing.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAvalista", DbType="Int")]
		public int? IdAvalista
		{
			get
			{
				return this._IdAvalista;
			}
			set
			{
				if ((this._IdAvalista != value))
				{
					if (this._Avalista.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAvalista = value;
					this.SendPropertyChanged("IdAvalista");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdMatricula", DbType="Int")]
		public int? IdMatricula
		{
			get
			{
				return this._IdMatricula;
			}
			set
			{
				if ((this._IdMatricula != value))
				{
					if (this._Matricula.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMatricula = value;
					this.SendPropertyChanged("IdMatricula");
				}
			}
		}
		
		/// <summary>
		/// Grau, JustificativaGrau and Reforco have no association, so their setters only compare
		/// the value and raise the two events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Grau", DbType="Int")]
		public int? Grau
		{
			get
			{
				return this._Grau;
			}
			set
			{
				if ((this._Grau != value))
				{
					this.SendPropertyChanging();
					this._Grau = value;
					this.SendPropertyChanged("Grau");
				}
			}
		}
		
		/// <summary>
		/// The column is VarChar(MAX), so the mapping sets no length limit on this text, and a null
		/// value is allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_JustificativaGrau", DbType="VarChar(MAX)")]
		public string JustificativaGrau
		{
			get
			{
				return this._JustificativaGrau;
			}
			set
			{
				if ((this._JustificativaGrau != value))
				{
					this.SendPropertyChanging();
					this._JustificativaGrau = value;
					this.SendPropertyChanged("JustificativaGrau");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Reforco", DbType="Int")]
		public int? Reforco
		{
			get
			{
				return this._Reforco;
			}
			set
			{
				if ((this._Reforco != value))
				{
					this.SendPropertyChanging();
					this._Reforco = value;
					this.SendPropertyChanged("Reforco");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_Garantia", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				// The second condition makes the first assignment run even when the value equals
				// the current one, such as null onto a reference never loaded, so the reference
				// becomes marked as assigned and the key is written.
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old parent's collection is told to
						// drop this object, so any callback that sets this property back to null
						// meets an already empty, assigned reference and does nothing.
						this._Proposta.Entity = null;
						previousValue.Garantias.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						// The reference holds the new parent before Add, so a callback that
						// assigns this same parent back finds previousValue equal to value and
						// returns at once; the key is then copied from the parent.
						value.Garantias.Add(this);
						this._IdProposta = value.Id;
					}
					else
					{
						// The key is not nullable, so clearing the reference writes 0 into
						// IdProposta.
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoGarantia_Garantia", Storage="_TipoGarantia", ThisKey="IdTipoGarantia", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Garantias.Remove(this);
					}
					this._TipoGarantia.Entity = value;
					if ((value != null))
					{
						value.Garantias.Add(this);
						this._IdTipoGarantia = value.Id;
					}
					else
					{
						// Clearing the reference leaves IdTipoGarantia at 0, not null.
						this._IdTipoGarantia = default(int);
					}
					this.SendPropertyChanged("TipoGarantia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Matricula_Garantia", Storage="_Matricula", ThisKey="IdMatricula", OtherKey="Id", IsForeignKey=true)]
		public Matricula Matricula
		{
			get
			{
				return this._Matricula.Entity;
			}
			set
			{
				Matricula previousValue = this._Matricula.Entity;
				if (((previousValue != value) 
							|| (this._Matricula.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old Matricula's detach_Garantias sets this property to null; since
						// the reference is already null and counts as assigned, that call does
						// nothing.
						this._Matricula.Entity = null;
						previousValue.Garantias.Remove(this);
					}
					this._Matricula.Entity = value;
					if ((value != null))
					{
						// Matricula.attach_Garantias sets this property back to value, which is a
						// no-op because the reference already holds it. The key copies value.Id,
						// which for a Matricula not yet inserted is 0 until the database assigns
						// its identity.
						value.Garantias.Add(this);
						this._IdMatricula = value.Id;
					}
					else
					{
						// For this optional link, clearing the reference writes null into
						// IdMatricula.
						this._IdMatricula = default(Nullable<int>);
					}
					this.SendPropertyChanged("Matricula");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Avalista_Garantia", Storage="_Avalista", ThisKey="IdAvalista", OtherKey="Id", IsForeignKey=true)]
		public Avalista Avalista
		{
			get
			{
				return this._Avalista.Entity;
			}
			set
			{
				Avalista previousValue = this._Avalista.Entity;
				if (((previousValue != value) 
							|| (this._Avalista.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Avalista.Entity = null;
						previousValue.Garantias.Remove(this);
					}
					this._Avalista.Entity = value;
					if ((value != null))
					{
						value.Garantias.Add(this);
						this._IdAvalista = value.Id;
					}
					else
					{
						// Clearing the optional Avalista link writes null, not 0, into IdAvalista.
						this._IdAvalista = default(Nullable<int>);
					}
					this.SendPropertyChanged("Avalista");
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
				// Unlike the changing event, each changed event gets a new argument object
				// carrying the property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
