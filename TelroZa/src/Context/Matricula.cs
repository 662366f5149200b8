/*
 * Maps one row of dbo.Matricula for LINQ to SQL, with a required Oficio, an optional Cidade, and
 * four child collections keyed by IdMatricula. Scalar setters skip equal values and otherwise
 * raise PropertyChanging before and PropertyChanged after storing. Reference setters keep each key
 * column in step with its EntityRef and move this object between the parents' Matriculas
 * collections, and key setters throw once the matching reference is loaded or assigned. Each
 * collection's attach and detach callbacks set or clear the child's Matricula. AreaUtilizada
 * totals financed area over the child analyses, reading each analysis's Proposta.
 */
namespace TelroZa.Context
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using TelroZa.Context;
    
    
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Matricula")]
    public class Matricula : INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		/// <summary>
		/// One shared argument object with an empty property name goes out with every
		/// PropertyChanging event, so listeners are not told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Numero;
		
		/// <summary>
		/// The column is VarChar(12) NOT NULL, so it holds at most 12 characters and must be filled
		/// before insert.
		/// </summary>
		private string _CadastroDeImovelBrasileiro;
		
		private int _IdOficio;
		
		/// <summary>
		/// Decimal(18,2) keeps two decimal places.
		/// </summary>
		private decimal _AreaTotal;
		
		/// <summary>
		/// The column type is Date, so the database keeps no time of day from this DateTime.
		/// </summary>
		private System.DateTime _DataCriacao;
		
		/// <summary>
		/// IdCidade is nullable, so a row may have no Cidade, while IdOficio is required.
		/// </summary>
		private int? _IdCidade;
		
		private EntitySet<AnaliseTecnicaMatricula> _AnaliseTecnicaMatriculas;
		
		private EntitySet<MatriculaSuprimida> _MatriculaSuprimidas;
		
		private EntitySet<AnexoDaMatricula> _AnexosDaMatricula;

		private EntitySet<Garantia> _Garantias;
		
		private EntityRef<Cidade> _Cidade;
		
		private EntityRef<Oficio> _Oficio;

		/// <summary>
		/// Sums AreaFinanciada over every technical analysis of this registry entry. It leaves out
		/// the analysis whose Id is passed and any whose proposal status is Reprovado or
		/// Cancelado. The query runs in memory over the EntitySet, so the whole set is loaded, and
		/// each Proposta may be loaded when read. An analysis with no Proposta throws. With nothing
		/// left the sum is 0. An Id that matches no analysis, such as 0, excludes none. Example:
		/// analyses 1 (30.00), 2 (12.50) and 3 (8.00, proposal Reprovado); AreaUtilizada(1) returns
		/// 12.50.
		/// </summary>
		public decimal AreaUtilizada(int idAnaliseTecnicaMatriculaIgnorar)
		{
			// Status is an int, so each enum member is cast to int before comparing.
			return (from a in this.AnaliseTecnicaMatriculas
					where a.Id != idAnaliseTecnicaMatriculaIgnorar &&
						a.Proposta.Status != (int)ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.Reprovado &&
						a.Proposta.Status != (int)ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.Cancelado
					select a.AreaFinanciada).Sum();
		}
		
		public Matricula()
		{
			// Each of the four collections gets attach and detach callbacks, which the EntitySet
			// runs on add and remove to set or clear the child's Matricula.
			this._AnaliseTecnicaMatriculas = new EntitySet<AnaliseTecnicaMatricula>(new System.Action<AnaliseTecnicaMatricula>(this.attach_AnaliseTecnicaMatriculas), new System.Action<AnaliseTecnicaMatricula>(this.detach_AnaliseTecnicaMatriculas));
			this._MatriculaSuprimidas = new EntitySet<MatriculaSuprimida>(new System.Action<MatriculaSuprimida>(this.attach_MatriculaSuprimidas), new System.Action<MatriculaSuprimida>(this.detach_MatriculaSuprimidas));
			this._AnexosDaMatricula = new EntitySet<AnexoDaMatricula>(new System.Action<AnexoDaMatricula>(this.attach_AnexosDaMatricula), new System.Action<AnexoDaMatricula>(this.detach_AnexosDaMatricula));
			this._Garantias = new EntitySet<Garantia>(new System.Action<Garantia>(this.attach_Garantias), new System.Action<Garantia>(this.detach_Garantias));
			// Both references start empty and unloaded, so the first assignment to Cidade or
			// Oficio always runs the setter body.
			this._Cidade = default(EntityRef<Cidade>);
			this._Oficio = default(EntityRef<Oficio>);
		}

		/// <summary>
		/// The identity key is generated by the database and read back after insert; until then it
		/// is 0 for a new object.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Numero", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string Numero
		{
			get
			{
				return this._Numero;
			}
			set
			{
				if ((this._Numero != value))
				{
					this.SendPropertyChanging();
					this._Numero = value;
					this.SendPropertyChanged("Numero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_CadastroDeImovelBrasileiro", DbType="VarChar(12) NOT NULL", CanBeNull=false)]
		public string CadastroDeImovelBrasileiro
		{
			get
			{
				return this._CadastroDeImovelBrasileiro;
			}
			set
			{
				if ((this._CadastroDeImovelBrasileiro != value))
				{
					this.SendPropertyChanging();
					this._CadastroDeImovelBrasileiro = value;
					this.SendPropertyChanged("CadastroDeImovelBrasileiro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdOficio", DbType="Int NOT NULL")]
		public int IdOficio
		{
			get
			{
				return this._IdOficio;
			}
			set
			{
				if ((this._IdOficio != value))
				{
					// Once Oficio is loaded or assigned, writing a different IdOficio throws; an
					// equal value passes the first test and does nothing.
					if (this._Oficio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOficio = value;
					this.SendPropertyChanged("IdOficio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AreaTotal", DbType="Decimal(18,2) NOT NULL")]
		public decimal AreaTotal
		{
			get
			{
				return this._AreaTotal;
			}
			set
			{
				if ((this._AreaTotal != value))
				{
					this.SendPropertyChanging();
					this._AreaTotal = value;
					this.SendPropertyChanged("AreaTotal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataCriacao", DbType="Date NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdCidade", DbType="Int")]
		public int? IdCidade
		{
			get
			{
				return this._IdCidade;
			}
			set
			{
				if ((this._IdCidade != value))
				{
					// The same rule holds for Cidade: after it is loaded or assigned, a different
					// IdCidade throws.
					if (this._Cidade.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCidade = value;
					this.SendPropertyChanged("IdCidade");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Matricula_AnaliseTecnicaMatricula", Storage="_AnaliseTecnicaMatriculas", ThisKey="Id", OtherKey="IdMatricula")]
		public EntitySet<AnaliseTecnicaMatricula> AnaliseTecnicaMatriculas
		{
			get
			{
				return this._AnaliseTecnicaMatriculas;
			}
			set
			{
				// Assign replaces the set's contents in place, so the constructor's callbacks stay
				// attached.
				this._AnaliseTecnicaMatriculas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Matricula_MatriculaSuprimida", Storage="_MatriculaSuprimidas", ThisKey="Id", OtherKey="IdMatricula")]
		public EntitySet<MatriculaSuprimida> MatriculaSuprimidas
		{
			get
			{
				return this._MatriculaSuprimidas;
			}
			set
			{
				this._MatriculaSuprimidas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Matricula_AnexoDaMatricula", Storage="_AnexosDaMatricula", ThisKey="Id", OtherKey="IdMatricula")]
		public EntitySet<AnexoDaMatricula> AnexosDaMatricula
		{
			get
			{
				return this._AnexosDaMatricula;
			}
			set
			{
				this._AnexosDaMatricula.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Matricula_Garantia", Storage="_Garantias", ThisKey="Id", OtherKey="IdMatricula")]
		public EntitySet<Garantia> Garantias
		{
			get
			{
				return this._Garantias;
			}
			set
			{
				this._Garantias.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_Matricula", Storage="_Cidade", ThisKey="IdCidade", OtherKey="Id", IsForeignKey=true)]
		public Cidade Cidade
		{
			get
			{
				return this._Cidade.Entity;
			}
			set
			{
				Cidade previousValue = this._Cidade.Entity;
				// The second condition lets the first assignment run even when the value equals
				// the current one, such as null onto an unloaded reference, so it becomes marked
				// as assigned.
				if (((previousValue != value) 
							|| (this._Cidade.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old Cidade's collection drops this
						// object, so any callback that sets Cidade back to null finds nothing left
						// to do.
						this._Cidade.Entity = null;
						previousValue.Matriculas.Remove(this);
					}
					this._Cidade.Entity = value;
					if ((value != null))
					{
						// The reference already holds the new Cidade when Add runs, so a callback
						// assigning the same Cidade back meets an equal previousValue and returns.
						value.Matriculas.Add(this);
						this._IdCidade = value.Id;
					}
					else
					{
						// Clearing the optional Cidade writes null into IdCidade.
						this._IdCidade = default(Nullable<int>);
					}
					this.SendPropertyChanged("Cidade");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Oficio_Matricula", Storage="_Oficio", ThisKey="IdOficio", OtherKey="Id", IsForeignKey=true)]
		public Oficio Oficio
		{
			get
			{
				return this._Oficio.Entity;
			}
			set
			{
				Oficio previousValue = this._Oficio.Entity;
				if (((previousValue != value) 
							|| (this._Oficio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oficio.Entity = null;
						previousValue.Matriculas.Remove(this);
					}
					this._Oficio.Entity = value;
					if ((value != null))
					{
						value.Matriculas.Add(this);
						this._IdOficio = value.Id;
					}
					else
					{
						// IdOficio cannot be null, so clearing Oficio leaves the key at 0.
						this._IdOficio = default(int);
					}
					this.SendPropertyChanged("Oficio");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before a value is stored, with no property name; every setter and collection
		/// callback calls it first.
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raising PropertyChanging on this parent before re-pointing the child makes the change
		/// tracker treat this entity as modified as well.
		/// </summary>
		private void attach_AnaliseTecnicaMatriculas(AnaliseTecnicaMatricula entity)
		{
			this.SendPropertyChanging();
			entity.Matricula = this;
		}
		
		private void detach_AnaliseTecnicaMatriculas(AnaliseTecnicaMatricula entity)
		{
			this.SendPropertyChanging();
			entity.Matricula = null;
		}
		
		private void attach_MatriculaSuprimidas(MatriculaSuprimida entity)
		{
			this.SendPropertyChanging();
			entity.Matricula = this;
		}
		
		private void detach_MatriculaSuprimidas(MatriculaSuprimida entity)
		{
			this.SendPropertyChanging();
			entity.Matricula = null;
		}
		
		/// <summary>
		/// Setting entity.Matricula runs Garantia's setter, which unlinks the Garantia from any
		/// Matricula it held before, stores this one and copies this.Id into IdMatricula; its own
		/// Add back into this set finds the reference already equal and returns.
		/// </summary>
		private void attach_Garantias(Garantia entity)
		{
			this.SendPropertyChanging();
			entity.Matricula = this;
		}
		
		/// <summary>
		/// Garantia's setter, given null, empties its reference and writes null into IdMatricula.
		/// </summary>
		private void detach_Garantias(Garantia entity)
		{
			this.SendPropertyChanging();
			entity.Matricula = null;
		}
		
		private void attach_AnexosDaMatricula(AnexoDaMatricula entity)
		{
			this.SendPropertyChanging();
			entity.Matricula = this;
		}
		
		private void detach_AnexosDaMatricula(AnexoDaMatricula entity)
		{
			this.SendPropertyChanging();
			entity.Matricula = null;
		}
	}

}
