/*
 * Maps one row of dbo.MotivoDeDevolucaoDaAnaliseSureg for LINQ to SQL. The row links an
 * AnaliseSureg, a MotivoDeDevolucao and the Usuario held in IdUsuarioQueApontou, and carries a
 * creation date and an optional resolution date. Each scalar setter raises PropertyChanging before
 * a real change and PropertyChanged after it, which the DataContext's change tracking and any
 * bound UI listen to. The three integer keys and their EntityRef navigation properties describe
 * the same links. Assigning an entity rewrites the key and updates the other side's collection,
 * while setting a key directly is refused once its entity has been loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MotivoDeDevolucaoDaAnaliseSureg")]
	public class MotivoDeDevolucaoDaAnaliseSureg : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance and every property: changing notifications carry no property
		/// name, so one empty-args object serves every raise instead of a new allocation per
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdMotivoDeDevolucao;
		
		private int _IdAnaliseSureg;
		
		private int _IdUsuarioQueApontou;
		
		private System.DateTime _DataDeCricao;
		
		/// <summary>
		/// Null until a resolution date is set, matching the nullable DateTime column.
		/// </summary>
		private System.Nullable<System.DateTime> _DataDeResolucao;

		/// <summary>
		/// Each EntityRef holds the navigation target for one foreign key, and its
		/// HasLoadedOrAssignedValue flag is what the matching key setter checks.
		/// </summary>
		private EntityRef<AnaliseSureg> _AnaliseSureg;

		private EntityRef<MotivoDeDevolucao> _MotivoDeDevolucao;

		private EntityRef<Usuario> _Usuario;

		public MotivoDeDevolucaoDaAnaliseSureg()
		{
			// Starting all three references empty leaves HasLoadedOrAssignedValue false, so the
			// integer key setters accept values until an entity is loaded or assigned.
			this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
			this._MotivoDeDevolucao = default(EntityRef<MotivoDeDevolucao>);
			this._Usuario = default(EntityRef<Usuario>);
		}
		
		/// <summary>
		/// Identity primary key: the database assigns it, and AutoSync.OnInsert reads it back into
		/// _Id after the insert. UpdateCheck.Never on every column here keeps them out of the
		/// optimistic-concurrency comparison on update and delete.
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
				// Equal values skip the block, so no events fire and the DataContext records no
				// change.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMotivoDeDevolucao", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdMotivoDeDevolucao
		{
			get
			{
				return this._IdMotivoDeDevolucao;
			}
			set
			{
				if ((this._IdMotivoDeDevolucao != value))
				{
					// The key may only change while the reference is empty. For example, once
					// MotivoDeDevolucao is loaded with Id 3, setting this to 5 throws
					// ForeignKeyReferenceAlreadyHasValueException, so key and reference cannot
					// disagree.
					if (this._MotivoDeDevolucao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMotivoDeDevolucao = value;
					this.SendPropertyChanged("IdMotivoDeDevolucao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAnaliseSureg", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdAnaliseSureg
		{
			get
			{
				return this._IdAnaliseSureg;
			}
			set
			{
				if ((this._IdAnaliseSureg != value))
				{
					if (this._AnaliseSureg.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnaliseSureg = value;
					this.SendPropertyChanged("IdAnaliseSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUsuarioQueApontou", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdUsuarioQueApontou
		{
			get
			{
				return this._IdUsuarioQueApontou;
			}
			set
			{
				if ((this._IdUsuarioQueApontou != value))
				{
					if (this._Usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUsuarioQueApontou = value;
					this.SendPropertyChanged("IdUsuarioQueApontou");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDeCricao", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataDeCricao
		{
			get
			{
				return this._DataDeCricao;
			}
			set
			{
				if ((this._DataDeCricao != value))
				{
					this.SendPropertyChanging();
					this._DataDeCricao = value;
					this.SendPropertyChanged("DataDeCricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDeResolucao", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataDeResolucao
		{
			get
			{
				return this._DataDeResolucao;
			}
			set
			{
				if ((this._DataDeResolucao != value))
				{
					this.SendPropertyChanging();
					this._DataDeResolucao = value;
					this.SendPropertyChanged("DataDeResolucao");
				}
			}
		}
        
		/// <summary>
		/// Joins IdAnaliseSureg to AnaliseSureg.IdProposta rather than to an Id column, so the key
		/// copied below comes from IdProposta.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_MotivoDeDevolucaoDaAnaliseSureg", Storage="_AnaliseSureg", ThisKey="IdAnaliseSureg", OtherKey="IdProposta", IsForeignKey=true)]
		public AnaliseSureg AnaliseSureg
		{
			get
			{
				return this._AnaliseSureg.Entity;
			}
			set
			{
				AnaliseSureg previousValue = this._AnaliseSureg.Entity;
				// The second clause lets the assignment run even when the value matches, as long
				// as the reference was never loaded or assigned, so a first assignment always
				// marks the reference set and writes the key.
				if (((previousValue != value) 
							|| (this._AnaliseSureg.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection. If that removal calls back into this setter, the
						// guard then sees null equal to null and stops.
						this._AnaliseSureg.Entity = null;
						previousValue.MotivoDeDevolucaoDaAnaliseSuregs.Remove(this);
					}
					this._AnaliseSureg.Entity = value;
					if ((value != null))
					{
						value.MotivoDeDevolucaoDaAnaliseSuregs.Add(this);
						// Example: assigning an AnaliseSureg whose IdProposta is 42 writes 42
						// straight to the field. This bypasses the IdAnaliseSureg setter, which
						// would throw now that the reference is assigned.
						this._IdAnaliseSureg = value.IdProposta;
					}
					else
					{
						// Assigning null resets the key to 0 rather than leaving the old parent's
						// key behind.
						this._IdAnaliseSureg = default(int);
					}
					this.SendPropertyChanged("AnaliseSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MotivoDeDevolucao_MotivoDeDevolucaoDaAnaliseSureg", Storage="_MotivoDeDevolucao", ThisKey="IdMotivoDeDevolucao", OtherKey="Id", IsForeignKey=true)]
		public MotivoDeDevolucao MotivoDeDevolucao
		{
			get
			{
				return this._MotivoDeDevolucao.Entity;
			}
			set
			{
				MotivoDeDevolucao previousValue = this._MotivoDeDevolucao.Entity;
				if (((previousValue != value) 
							|| (this._MotivoDeDevolucao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MotivoDeDevolucao.Entity = null;
						previousValue.MotivoDeDevolucaoDaAnaliseSuregs.Remove(this);
					}
					this._MotivoDeDevolucao.Entity = value;
					if ((value != null))
					{
						value.MotivoDeDevolucaoDaAnaliseSuregs.Add(this);
						this._IdMotivoDeDevolucao = value.Id;
					}
					else
					{
						this._IdMotivoDeDevolucao = default(int);
					}
					this.SendPropertyChanged("MotivoDeDevolucao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_MotivoDeDevolucaoDaAnaliseSureg", Storage="_Usuario", ThisKey="IdUsuarioQueApontou", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.MotivoDeDevolucaoDaAnaliseSuregs.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.MotivoDeDevolucaoDaAnaliseSuregs.Add(this);
						this._IdUsuarioQueApontou = value.Id;
					}
					else
					{
						this._IdUsuarioQueApontou = default(int);
					}
					this.SendPropertyChanged("Usuario");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before each field write so listeners can record original values; it raises with
		/// the shared nameless args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the write with the property's name and a fresh args object; with no
		/// subscribers nothing happens.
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
