/*
 * Maps one row of the dbo.AnaliseCoordenador table as a LINQ to SQL entity, holding its columns
 * and its links to AnaliseSureg, Colaborador, HistoricoAnaliseSureg and a set of
 * HistoricoAnaliseCoordenador rows. Each foreign-key column has a matching EntityRef, and the
 * reference setters copy the related row's key into the column and update the other side of the
 * link. Every setter raises PropertyChanging before writing and PropertyChanged after, so a
 * DataContext can snapshot original values and track edits. IdAnaliseSureg is both the primary key
 * and the key shared with AnaliseSureg.IdProposta.
 */
namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AnaliseCoordenador")]
	public class AnaliseCoordenador : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, passed on every PropertyChanging, so
		/// listeners learn that something is changing but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAnaliseSureg;

		private int _Versao;

		private int _IdColaborador;

		private System.DateTime _DataCriacao;

		private string _Observacao;

		private System.Nullable<System.DateTime> _DataDevolvidoSureg;

		private System.Nullable<int> _IdHistoricoAnaliseSureg;

		private EntitySet<HistoricoAnaliseCoordenador> _HistoricoAnaliseCoordenadors;

		/// <summary>
		/// An EntityRef holds the related row; HasLoadedOrAssignedValue turns true once it is
		/// loaded from the database or set through the property, and the key setters check it.
		/// </summary>
		private EntityRef<AnaliseSureg> _AnaliseSureg;

  		private EntityRef<Colaborador> _Colaborador;

		private EntityRef<HistoricoAnaliseSureg> _HistoricoAnaliseSureg;

    /// <summary>
    /// Writes the key field directly, skipping the foreign-key check and both change events, so the
    /// change tracker is not told of this write.
    /// </summary>
    public void ForcarAlteracaoIdAnaliseSureg(int idUsuario)
    {
      _IdAnaliseSureg = idUsuario;
    }


    public AnaliseCoordenador()
		{
			// The two callbacks run when a child is added to or removed from the set, keeping the
			// child's back reference pointing at this row or cleared.
			this._HistoricoAnaliseCoordenadors = new EntitySet<HistoricoAnaliseCoordenador>(new Action<HistoricoAnaliseCoordenador>(this.attach_HistoricoAnaliseCoordenadors), new Action<HistoricoAnaliseCoordenador>(this.detach_HistoricoAnaliseCoordenadors));
			this._AnaliseSureg = default(EntityRef<AnaliseSureg>);
			this._Colaborador = default(EntityRef<Colaborador>);
			this._HistoricoAnaliseSureg = default(EntityRef<HistoricoAnaliseSureg>);
		}

		/// <summary>
		/// Primary key, also used as the key to AnaliseSureg; UpdateCheck.Never here and on every
		/// column keeps it out of the optimistic concurrency check on update and delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAnaliseSureg", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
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
					// Once the AnaliseSureg reference is loaded or assigned, the key may only
					// change through that reference, so writing it directly throws instead of
					// letting the two disagree.
					if (this._AnaliseSureg.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Changing is raised before the write so the tracker can record the original
					// value first.
					this.SendPropertyChanging();
					this._IdAnaliseSureg = value;
					this.SendPropertyChanged("IdAnaliseSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Versao", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Versao
		{
			get
			{
				return this._Versao;
			}
			set
			{
				if ((this._Versao != value))
				{
					this.SendPropertyChanging();
					this._Versao = value;
					this.SendPropertyChanged("Versao");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataCriacao", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataCriacao
		{
			get
			{
				return this._DataCriacao;
			}
			set
			{
				if ((this._DataCriacao != value))
				{
					this.SendPropertyChanging();
					this._DataCriacao = value;
					this.SendPropertyChanged("DataCriacao");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false only describes the column; the setter itself accepts null, and the
		/// failure would come from the database on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Observacao", DbType="VarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Observacao
		{
			get
			{
				return this._Observacao;
			}
			set
			{
				if ((this._Observacao != value))
				{
					this.SendPropertyChanging();
					this._Observacao = value;
					this.SendPropertyChanged("Observacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDevolvidoSureg", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataDevolvidoSureg
		{
			get
			{
				return this._DataDevolvidoSureg;
			}
			set
			{
				// Lifted comparison on Nullable: null against a date counts as a change, null
				// against null does not.
				if ((this._DataDevolvidoSureg != value))
				{
					this.SendPropertyChanging();
					this._DataDevolvidoSureg = value;
					this.SendPropertyChanged("DataDevolvidoSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdHistoricoAnaliseSureg", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdHistoricoAnaliseSureg
		{
			get
			{
				return this._IdHistoricoAnaliseSureg;
			}
			set
			{
				if ((this._IdHistoricoAnaliseSureg != value))
				{
					if (this._HistoricoAnaliseSureg.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdHistoricoAnaliseSureg = value;
					this.SendPropertyChanged("IdHistoricoAnaliseSureg");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link from this row's IdAnaliseSureg to the children's IdAnaliseCoordenador
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseCoordenador_HistoricoAnaliseCoordenador", Storage="_HistoricoAnaliseCoordenadors", ThisKey="IdAnaliseSureg", OtherKey="IdAnaliseCoordenador")]
		public EntitySet<HistoricoAnaliseCoordenador> HistoricoAnaliseCoordenadors
		{
			get
			{
				return this._HistoricoAnaliseCoordenadors;
			}
			set
			{
				// Assign replaces the set's contents with the given items, which runs the attach
				// and detach callbacks for each item added or removed.
				this._HistoricoAnaliseCoordenadors.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AnaliseSureg_AnaliseCoordenador", Storage="_AnaliseSureg", ThisKey="IdAnaliseSureg", OtherKey="IdProposta", IsForeignKey=true)]
		public AnaliseSureg AnaliseSureg
		{
			get
			{
				return this._AnaliseSureg.Entity;
			}
			set
			{
				AnaliseSureg previousValue = this._AnaliseSureg.Entity;
				// Also proceeds when nothing was loaded or assigned yet, so assigning null at that
				// point still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._AnaliseSureg.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AnaliseSureg.Entity = null;
						// The other side holds a single reference rather than a collection, so the
						// old AnaliseSureg is cleared instead of having this row removed from a
						// list.
						previousValue.AnaliseCoordenador = null;
					}
					this._AnaliseSureg.Entity = value;
					if ((value != null))
					{
						value.AnaliseCoordenador = this;
						// The key follows the new entity: one with IdProposta 42 makes
						// IdAnaliseSureg 42, and assigning null resets it to 0.
						this._IdAnaliseSureg = value.IdProposta;
					}
					else
					{
						this._IdAnaliseSureg = default(int);
					}
					this.SendPropertyChanged("AnaliseSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_AnaliseCoordenador", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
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
						// Removed from the old Colaborador's collection before joining the new
						// one, so the row never sits in both.
						previousValue.AnaliseCoordenadors.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.AnaliseCoordenadors.Add(this);
						// Colaborador is keyed by IdUsuario, which becomes this row's
						// IdColaborador.
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						this._IdColaborador = default(int);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HistoricoAnaliseSureg_AnaliseCoordenador", Storage="_HistoricoAnaliseSureg", ThisKey="IdHistoricoAnaliseSureg", OtherKey="Id", IsForeignKey=true)]
		public HistoricoAnaliseSureg HistoricoAnaliseSureg
		{
			get
			{
				return this._HistoricoAnaliseSureg.Entity;
			}
			set
			{
				HistoricoAnaliseSureg previousValue = this._HistoricoAnaliseSureg.Entity;
				if (((previousValue != value) 
							|| (this._HistoricoAnaliseSureg.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._HistoricoAnaliseSureg.Entity = null;
						previousValue.AnaliseCoordenadors.Remove(this);
					}
					this._HistoricoAnaliseSureg.Entity = value;
					if ((value != null))
					{
						value.AnaliseCoordenadors.Add(this);
						this._IdHistoricoAnaliseSureg = value.Id;
					}
					else
					{
						// Nullable column, so clearing the reference leaves null rather than 0.
						this._IdHistoricoAnaliseSureg = default(Nullable<int>);
					}
					this.SendPropertyChanged("HistoricoAnaliseSureg");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can change how notifications are raised; skipped when no handler
		/// is attached.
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
				// Unlike the changing event, a new args object carries the property name each
				// time.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the EntitySet when a child is added; raises changing on this row, then points
		/// the child's AnaliseCoordenador reference here.
		/// </summary>
		private void attach_HistoricoAnaliseCoordenadors(HistoricoAnaliseCoordenador entity)
		{
			this.SendPropertyChanging();
			entity.AnaliseCoordenador = this;
		}
		
		private void detach_HistoricoAnaliseCoordenadors(HistoricoAnaliseCoordenador entity)
		{
			// Called when a child is removed from the set; clears the child's reference to this
			// row.
			this.SendPropertyChanging();
			entity.AnaliseCoordenador = null;
		}
	}
}
