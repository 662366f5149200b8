/*
 * Maps a dbo.OfertaPronta row for LINQ to SQL: it is tied to one Proposta, optionally to a
 * Usuario, and owns a set of AnexoDaOfertaPronta children. Scalar setters raise PropertyChanging
 * then PropertyChanged only on a real change, which feeds the DataContext's change tracking. The
 * Proposta and Usuario references keep their integer keys in step and add or remove this offer in
 * the parent's OfertaProntas collection. The child set works the other way, through the attach and
 * detach callbacks wired in the constructor. Those callbacks point each added attachment's
 * OfertaPronta at this object and each removed one's at null.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OfertaPronta")]
	public class OfertaPronta : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One nameless args object, reused for every changing notification on all instances.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProposta;
		
		/// <summary>
		/// Nullable because the Usuario link is optional: null means no user, unlike the
		/// non-nullable IdProposta.
		/// </summary>
		private System.Nullable<int> _IdUsuario;
		
		private System.Nullable<System.DateTime> _DataDaSolicitacao;
		
		private System.Nullable<bool> _Historico;
		
		private bool _LiberadoPelaSureg;
		
		/// <summary>
		/// No precision check is made here, though the Decimal(18,2) column holds at most two
		/// fractional digits.
		/// </summary>
		private System.Nullable<decimal> _ValorDaColheita;
		
		/// <summary>
		/// A plain integer with no navigation reference, so its setter has no foreign-key guard.
		/// </summary>
		private int _IdTipoDeEmprestimo;
		
		/// <summary>
		/// Children whose IdOfertaPronta points at this row's Id.
		/// </summary>
		private EntitySet<AnexoDaOfertaPronta> _AnexoDaOfertaProntas;

		private EntityRef<Proposta> _Proposta;

		private EntityRef<Usuario> _Usuario;

		public OfertaPronta()
		{
			// The set calls these callbacks when attachments are added or removed, which keeps
			// each child's back-reference in step with the set.
			this._AnexoDaOfertaProntas = new EntitySet<AnexoDaOfertaPronta>(new Action<AnexoDaOfertaPronta>(this.attach_AnexoDaOfertaProntas), new Action<AnexoDaOfertaPronta>(this.detach_AnexoDaOfertaProntas));
			this._Proposta = default(EntityRef<Proposta>);
			this._Usuario = default(EntityRef<Usuario>);
		}
		
		/// <summary>
		/// Identity key that the database fills in and AutoSync.OnInsert copies back after insert;
		/// UpdateCheck.Never keeps columns out of concurrency checks.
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
					// Once Proposta is loaded or assigned, changing the key throws
					// ForeignKeyReferenceAlreadyHasValueException, so the link must be changed
					// through Proposta instead.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUsuario", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUsuario
		{
			get
			{
				return this._IdUsuario;
			}
			set
			{
				if ((this._IdUsuario != value))
				{
					// The same guard applies when clearing the key to null: with Usuario loaded,
					// null differs from the current key and the call throws.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDaSolicitacao", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataDaSolicitacao
		{
			get
			{
				return this._DataDaSolicitacao;
			}
			set
			{
				if ((this._DataDaSolicitacao != value))
				{
					this.SendPropertyChanging();
					this._DataDaSolicitacao = value;
					this.SendPropertyChanged("DataDaSolicitacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Historico", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Historico
		{
			get
			{
				return this._Historico;
			}
			set
			{
				if ((this._Historico != value))
				{
					this.SendPropertyChanging();
					this._Historico = value;
					this.SendPropertyChanged("Historico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LiberadoPelaSureg", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool LiberadoPelaSureg
		{
			get
			{
				return this._LiberadoPelaSureg;
			}
			set
			{
				if ((this._LiberadoPelaSureg != value))
				{
					this.SendPropertyChanging();
					this._LiberadoPelaSureg = value;
					this.SendPropertyChanged("LiberadoPelaSureg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorDaColheita", DbType="Decimal(18,2)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> ValorDaColheita
		{
			get
			{
				return this._ValorDaColheita;
			}
			set
			{
				if ((this._ValorDaColheita != value))
				{
					this.SendPropertyChanging();
					this._ValorDaColheita = value;
					this.SendPropertyChanged("ValorDaColheita");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTipoDeEmprestimo", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdTipoDeEmprestimo
		{
			get
			{
				return this._IdTipoDeEmprestimo;
			}
			set
			{
				if ((this._IdTipoDeEmprestimo != value))
				{
					this.SendPropertyChanging();
					this._IdTipoDeEmprestimo = value;
					this.SendPropertyChanged("IdTipoDeEmprestimo");
				}
			}
		}
        
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="OfertaPronta_AnexoDaOfertaPronta", Storage="_AnexoDaOfertaProntas", ThisKey="Id", OtherKey="IdOfertaPronta")]
		public EntitySet<AnexoDaOfertaPronta> AnexoDaOfertaProntas
		{
			get
			{
				return this._AnexoDaOfertaProntas;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than swapping the set
				// object, so the attach and detach callbacks wired in the constructor keep
				// running.
				this._AnexoDaOfertaProntas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_OfertaPronta", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				// Runs when the value differs, or when the reference was never loaded or assigned,
				// so a first assignment always marks it set and writes the key.
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removing from the old Proposta's
						// collection means a callback into this setter finds null equal to null
						// and does nothing.
						this._Proposta.Entity = null;
						previousValue.OfertaProntas.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.OfertaProntas.Add(this);
						// Example: assigning a Proposta with Id 17 sets _IdProposta to 17 through
						// the field, since the IdProposta setter would throw once the reference is
						// assigned.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_OfertaPronta", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.OfertaProntas.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.OfertaProntas.Add(this);
						this._IdUsuario = value.Id;
					}
					else
					{
						// Clearing Usuario sets IdUsuario to null, not 0, because the column is
						// nullable.
						this._IdUsuario = default(Nullable<int>);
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises this offer's changing notification, then hands the link to the child's
		/// OfertaPronta setter.
		/// </summary>
		private void attach_AnexoDaOfertaProntas(AnexoDaOfertaPronta entity)
		{
			this.SendPropertyChanging();
			entity.OfertaPronta = this;
		}
		
		/// <summary>
		/// Clearing the child's back-reference is how removal from the set reaches the child.
		/// </summary>
		private void detach_AnexoDaOfertaProntas(AnexoDaOfertaPronta entity)
		{
			this.SendPropertyChanging();
			entity.OfertaPronta = null;
		}
	}
}
#pragma warning restore 1591
