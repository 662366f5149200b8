/*
 * Maps one row of the dbo.ProagroEnvioGerencia table as a LINQ to SQL entity, with scalar columns,
 * links to Proagro, ProagroSumula, Colaborador and ProagroConferenciaLaudoAssinado, and a link to
 * another row of the same table through IdOriginal. Every setter raises PropertyChanging before it
 * writes and PropertyChanged after, so a DataContext can track the change. Scalar foreign-key
 * setters refuse a new value once the matching reference is loaded or assigned. Reference setters
 * unhook the old related object, hook the new one on both sides and copy its key into the local
 * field. Collection attach and detach callbacks set or clear the back-reference on each child.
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
	using TelroZa.Models.Entidades;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroEnvioGerencia")]
	public class ProagroEnvioGerencia : IEntidadeVersionada, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, so PropertyChanging listeners are never
		/// told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProagroConferenciaLaudoAssinado;
		
		private System.Nullable<int> _IdColaborador;
		
		private int _Versao;
		
		private System.Nullable<int> _IdOriginal;
		
		private System.Nullable<System.DateTime> _DataEnvio;
		
		private System.DateTime _DataCriacao;
		
		private EntitySet<Proagro> _Proagros;
		
		private EntitySet<ProagroEnvioGerencia> _ProagroEnvioGerencias;
		
		private EntityRef<ProagroSumula> _ProagroSumula;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<ProagroConferenciaLaudoAssinado> _ProagroConferenciaLaudoAssinado;
		
		private EntityRef<ProagroEnvioGerencia> _ProagroEnvioGerencia1;

        #region Constructors
        public ProagroEnvioGerencia()
		{
			// The callbacks run when items are added to or removed from the set, including through
			// Assign, and keep each child's back-reference in step with the collection.
			this._Proagros = new EntitySet<Proagro>(new Action<Proagro>(this.attach_Proagros), new Action<Proagro>(this.detach_Proagros));
			this._ProagroEnvioGerencias = new EntitySet<ProagroEnvioGerencia>(new Action<ProagroEnvioGerencia>(this.attach_ProagroEnvioGerencias), new Action<ProagroEnvioGerencia>(this.detach_ProagroEnvioGerencias));
			// A default EntityRef holds nothing and reports HasLoadedOrAssignedValue as false, so
			// the scalar key setters stay usable until a reference is loaded or set.
			this._ProagroSumula = default(EntityRef<ProagroSumula>);
			this._Colaborador = default(EntityRef<Colaborador>);
			this._ProagroConferenciaLaudoAssinado = default(EntityRef<ProagroConferenciaLaudoAssinado>);
			this._ProagroEnvioGerencia1 = default(EntityRef<ProagroEnvioGerencia>);
        }
        #endregion
		
		/// <summary>
		/// The database assigns this identity value; AutoSync.OnInsert reads it back into _Id after
		/// the row is inserted. UpdateCheck.Never on this and the other columns keeps them out of
		/// optimistic concurrency checks on update.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProagroConferenciaLaudoAssinado", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdProagroConferenciaLaudoAssinado
		{
			get
			{
				return this._IdProagroConferenciaLaudoAssinado;
			}
			set
			{
				if ((this._IdProagroConferenciaLaudoAssinado != value))
				{
					// Once the related object is loaded or assigned, changing only the key would
					// leave the two out of step, so this throws
					// ForeignKeyReferenceAlreadyHasValueException; change the
					// ProagroConferenciaLaudoAssinado property instead.
					if (this._ProagroConferenciaLaudoAssinado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProagroConferenciaLaudoAssinado = value;
					this.SendPropertyChanged("IdProagroConferenciaLaudoAssinado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaborador", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdColaborador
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
		
		/// <summary>
		/// Nullable key to the Id of another row of this same table; null means the row points at
		/// no other row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOriginal", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdOriginal
		{
			get
			{
				return this._IdOriginal;
			}
			set
			{
				if ((this._IdOriginal != value))
				{
					if (this._ProagroEnvioGerencia1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOriginal = value;
					this.SendPropertyChanged("IdOriginal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataEnvio", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataEnvio
		{
			get
			{
				return this._DataEnvio;
			}
			set
			{
				if ((this._DataEnvio != value))
				{
					this.SendPropertyChanging();
					this._DataEnvio = value;
					this.SendPropertyChanged("DataEnvio");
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
		/// Holds the Proagro rows whose IdEnvioGerenciaAtual equals this Id. The setter replaces
		/// the contents through Assign instead of swapping the set, so the attach and detach
		/// callbacks fire.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroEnvioGerencia_Proagro", Storage="_Proagros", ThisKey="Id", OtherKey="IdEnvioGerenciaAtual")]
		public EntitySet<Proagro> Proagros
		{
			get
			{
				return this._Proagros;
			}
			set
			{
				this._Proagros.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroEnvioGerencia_ProagroEnvioGerencia", Storage="_ProagroEnvioGerencias", ThisKey="Id", OtherKey="IdOriginal")]
		public EntitySet<ProagroEnvioGerencia> ProagroEnvioGerencias
		{
			get
			{
				return this._ProagroEnvioGerencias;
			}
			set
			{
				this._ProagroEnvioGerencias.Assign(value);
			}
		}
		
		/// <summary>
		/// One-to-one link where the key lives on ProagroSumula.IdProagroEnvioGerencia; since
		/// IsForeignKey is false, no local key field is copied here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroEnvioGerencia_ProagroSumula", Storage="_ProagroSumula", ThisKey="Id", OtherKey="IdProagroEnvioGerencia", IsUnique=true, IsForeignKey=false)]
		public ProagroSumula ProagroSumula
		{
			get
			{
				return this._ProagroSumula.Entity;
			}
			set
			{
				ProagroSumula previousValue = this._ProagroSumula.Entity;
				// Assigning the same object still runs the body while nothing is loaded or
				// assigned, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._ProagroSumula.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old object is unhooked, with its back-reference cleared, before the new
					// one is stored and pointed back at this row.
					if ((previousValue != null))
					{
						this._ProagroSumula.Entity = null;
						previousValue.ProagroEnvioGerencia = null;
					}
					this._ProagroSumula.Entity = value;
					if ((value != null))
					{
						value.ProagroEnvioGerencia = this;
					}
					this.SendPropertyChanged("ProagroSumula");
				}
			}
		}
		
		/// <summary>
		/// The link matches IdColaborador against Colaborador.IdUsuario, not against a field named
		/// Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroEnvioGerencia", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.ProagroEnvioGerencias.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.ProagroEnvioGerencias.Add(this);
						// Writes the field directly because the IdColaborador setter would throw
						// now that the reference is assigned; no separate PropertyChanged is
						// raised for IdColaborador.
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						// Clearing the reference sets the key to null, so the row is left with no
						// Colaborador.
						this._IdColaborador = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroConferenciaLaudoAssinado_ProagroEnvioGerencia", Storage="_ProagroConferenciaLaudoAssinado", ThisKey="IdProagroConferenciaLaudoAssinado", OtherKey="IdProagroLaudoAssinado", IsForeignKey=true)]
		public ProagroConferenciaLaudoAssinado ProagroConferenciaLaudoAssinado
		{
			get
			{
				return this._ProagroConferenciaLaudoAssinado.Entity;
			}
			set
			{
				ProagroConferenciaLaudoAssinado previousValue = this._ProagroConferenciaLaudoAssinado.Entity;
				if (((previousValue != value) 
							|| (this._ProagroConferenciaLaudoAssinado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroConferenciaLaudoAssinado.Entity = null;
						previousValue.ProagroEnvioGerencias.Remove(this);
					}
					this._ProagroConferenciaLaudoAssinado.Entity = value;
					if ((value != null))
					{
						value.ProagroEnvioGerencias.Add(this);
						// The key is copied from IdProagroLaudoAssinado on the related object, the
						// OtherKey of this association.
						this._IdProagroConferenciaLaudoAssinado = value.IdProagroLaudoAssinado;
					}
					else
					{
						// The column is NOT NULL, so clearing the reference stores 0 rather than
						// null.
						this._IdProagroConferenciaLaudoAssinado = default(int);
					}
					this.SendPropertyChanged("ProagroConferenciaLaudoAssinado");
				}
			}
		}
		
		/// <summary>
		/// Parent side of the self-link. For example, setting row 7's ProagroEnvioGerencia1 to row
		/// 3 removes row 7 from its previous parent's ProagroEnvioGerencias, adds it to row 3's,
		/// and sets row 7's IdOriginal to 3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroEnvioGerencia_ProagroEnvioGerencia", Storage="_ProagroEnvioGerencia1", ThisKey="IdOriginal", OtherKey="Id", IsForeignKey=true)]
		public ProagroEnvioGerencia ProagroEnvioGerencia1
		{
			get
			{
				return this._ProagroEnvioGerencia1.Entity;
			}
			set
			{
				ProagroEnvioGerencia previousValue = this._ProagroEnvioGerencia1.Entity;
				if (((previousValue != value) 
							|| (this._ProagroEnvioGerencia1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroEnvioGerencia1.Entity = null;
						previousValue.ProagroEnvioGerencias.Remove(this);
					}
					this._ProagroEnvioGerencia1.Entity = value;
					if ((value != null))
					{
						value.ProagroEnvioGerencias.Add(this);
						this._IdOriginal = value.Id;
					}
					else
					{
						// Clearing the parent sets IdOriginal to null, which the nullable column
						// allows.
						this._IdOriginal = default(Nullable<int>);
					}
					this.SendPropertyChanged("ProagroEnvioGerencia1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each change; handlers get emptyChangingEventArgs, never a property name.
		/// Virtual, so a subclass can change how notice is given.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new event args for each call so listeners receive the name of the property that
		/// changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a Proagro joins Proagros; raising PropertyChanging first marks this entity as
		/// changing before the child's back-reference is set to it.
		/// </summary>
		private void attach_Proagros(Proagro entity)
		{
			this.SendPropertyChanging();
			entity.ProagroEnvioGerencia = this;
		}
		
		/// <summary>
		/// Runs when a Proagro leaves Proagros and clears its back-reference so the two sides stay
		/// consistent.
		/// </summary>
		private void detach_Proagros(Proagro entity)
		{
			this.SendPropertyChanging();
			entity.ProagroEnvioGerencia = null;
		}
		
		/// <summary>
		/// The child's ProagroEnvioGerencia1 setter, shown above, then copies this row's Id into
		/// the child's IdOriginal.
		/// </summary>
		private void attach_ProagroEnvioGerencias(ProagroEnvioGerencia entity)
		{
			this.SendPropertyChanging();
			entity.ProagroEnvioGerencia1 = this;
		}
		
		/// <summary>
		/// Clearing the child's ProagroEnvioGerencia1 makes its setter set the child's IdOriginal
		/// to null.
		/// </summary>
		private void detach_ProagroEnvioGerencias(ProagroEnvioGerencia entity)
		{
			this.SendPropertyChanging();
			entity.ProagroEnvioGerencia1 = null;
		}
	}
}
#pragma warning restore 1591
