/*
 * Maps one row of dbo.Repositorio to an object that is the parent of AcessoAoRepositorio and
 * CienteDoRepositorio rows and the child of a CategoriaDoRepositorio. The two child collections
 * are EntitySets built in the constructor with attach and detach callbacks. When an item is added
 * or removed, the callback sets that item's Repositorio reference to this object or to null, which
 * keeps both sides of each link consistent. The CategoriaDoRepositorio reference follows the same
 * rules as the category key: IdCategoriaDoRepositorio can be set directly only while no category
 * is held. Every change raises PropertyChanging and PropertyChanged for LINQ to SQL tracking.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Repositorio")]
	public class Repositorio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _Id;
		
		private int _IdCategoriaDoRepositorio;
		
		private string _Nome;
		
		private string _Descricao;
		
		private string _CaminhoDoArquivo;
		
		private System.DateTime _DataDoUpload;
		
		/// <summary>
		/// The child collections are created once in the constructor and never replaced. Their
		/// setters copy contents in with Assign, so the callbacks stay attached.
		/// </summary>
		private EntitySet<AcessoAoRepositorio> _AcessoAoRepositorios;
		
		private EntitySet<CienteDoRepositorio> _CienteDoRepositorios;
		
		private EntityRef<CategoriaDoRepositorio> _CategoriaDoRepositorio;

		#region Construtores

		/// <summary>
		/// Passing the attach and detach methods here is what makes EntitySet.Add and Remove update
		/// the child's own Repositorio reference.
		/// </summary>
		public Repositorio()
		{
			this._AcessoAoRepositorios = new EntitySet<AcessoAoRepositorio>(new Action<AcessoAoRepositorio>(this.attach_AcessoAoRepositorios), new Action<AcessoAoRepositorio>(this.detach_AcessoAoRepositorios));
			this._CienteDoRepositorios = new EntitySet<CienteDoRepositorio>(new Action<CienteDoRepositorio>(this.attach_CienteDoRepositorios), new Action<CienteDoRepositorio>(this.detach_CienteDoRepositorios));
			this._CategoriaDoRepositorio = default(EntityRef<CategoriaDoRepositorio>);
		}
		#endregion;
		
		/// <summary>
		/// The identity key is generated by the database and read back after insert. Children
		/// reference it through IdRepositorio.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdCategoriaDoRepositorio", DbType="Int NOT NULL")]
		public int IdCategoriaDoRepositorio
		{
			get
			{
				return this._IdCategoriaDoRepositorio;
			}
			set
			{
				if ((this._IdCategoriaDoRepositorio != value))
				{
					// Once a CategoriaDoRepositorio is loaded or assigned, the key can only change
					// through that reference; otherwise this throws.
					if (this._CategoriaDoRepositorio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCategoriaDoRepositorio = value;
					this.SendPropertyChanged("IdCategoriaDoRepositorio");
				}
			}
		}
		
		/// <summary>
		/// The mapping declares VarChar(50) NOT NULL, but the setter checks neither length nor
		/// null. Values that break the mapping surface only when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Nome
		{
			get
			{
				return this._Nome;
			}
			set
			{
				if ((this._Nome != value))
				{
					this.SendPropertyChanging();
					this._Nome = value;
					this.SendPropertyChanged("Nome");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Descricao", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Descricao
		{
			get
			{
				return this._Descricao;
			}
			set
			{
				if ((this._Descricao != value))
				{
					this.SendPropertyChanging();
					this._Descricao = value;
					this.SendPropertyChanged("Descricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_CaminhoDoArquivo", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string CaminhoDoArquivo
		{
			get
			{
				return this._CaminhoDoArquivo;
			}
			set
			{
				if ((this._CaminhoDoArquivo != value))
				{
					this.SendPropertyChanging();
					this._CaminhoDoArquivo = value;
					this.SendPropertyChanged("CaminhoDoArquivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDoUpload", DbType="DateTime NOT NULL")]
		public System.DateTime DataDoUpload
		{
			get
			{
				return this._DataDoUpload;
			}
			set
			{
				if ((this._DataDoUpload != value))
				{
					this.SendPropertyChanging();
					this._DataDoUpload = value;
					this.SendPropertyChanged("DataDoUpload");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link from this Id to AcessoAoRepositorio.IdRepositorio, with no
		/// IsForeignKey, so the key lives on the child side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Repositorio_AcessoAoRepositorio", Storage="_AcessoAoRepositorios", ThisKey="Id", OtherKey="IdRepositorio")]
		public EntitySet<AcessoAoRepositorio> AcessoAoRepositorios
		{
			get
			{
				return this._AcessoAoRepositorios;
			}
			set
			{
				// Assign replaces the current contents with those of value, running detach for
				// each removed item and attach for each added one.
				this._AcessoAoRepositorios.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Repositorio_CienteDoRepositorio", Storage="_CienteDoRepositorios", ThisKey="Id", OtherKey="IdRepositorio")]
		public EntitySet<CienteDoRepositorio> CienteDoRepositorios
		{
			get
			{
				return this._CienteDoRepositorios;
			}
			set
			{
				this._CienteDoRepositorios.Assign(value);
			}
		}
		
		/// <summary>
		/// The parent side of the category link. Assigning a category writes
		/// IdCategoriaDoRepositorio from its Id, or 0 when null, and moves this object between
		/// categories' Repositorios collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CategoriaDoRepositorio_Repositorio", Storage="_CategoriaDoRepositorio", ThisKey="IdCategoriaDoRepositorio", OtherKey="Id", IsForeignKey=true)]
		public CategoriaDoRepositorio CategoriaDoRepositorio
		{
			get
			{
				return this._CategoriaDoRepositorio.Entity;
			}
			set
			{
				CategoriaDoRepositorio previousValue = this._CategoriaDoRepositorio.Entity;
				if (((previousValue != value) 
							|| (this._CategoriaDoRepositorio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the removal, so any write-back to this
						// property during Remove ends as a no-op.
						this._CategoriaDoRepositorio.Entity = null;
						previousValue.Repositorios.Remove(this);
					}
					this._CategoriaDoRepositorio.Entity = value;
					if ((value != null))
					{
						value.Repositorios.Add(this);
						this._IdCategoriaDoRepositorio = value.Id;
					}
					else
					{
						this._IdCategoriaDoRepositorio = default(int);
					}
					this.SendPropertyChanged("CategoriaDoRepositorio");
				}
			}
		}

		#region INotifyPropertyChanging and INotifyPropertyChanged
		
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
		#endregion;

		/// <summary>
		/// Runs when an item joins AcessoAoRepositorios. It raises PropertyChanging on this parent,
		/// then points the child at this object so the child's own reference and key follow.
		/// </summary>
		private void attach_AcessoAoRepositorios(AcessoAoRepositorio entity)
		{
			this.SendPropertyChanging();
			entity.Repositorio = this;
		}
		
		/// <summary>
		/// Runs when an item leaves the collection and sets the child's Repositorio to null,
		/// cutting the link from the child side as well.
		/// </summary>
		private void detach_AcessoAoRepositorios(AcessoAoRepositorio entity)
		{
			this.SendPropertyChanging();
			entity.Repositorio = null;
		}
		
		/// <summary>
		/// The same pattern as for AcessoAoRepositorios, applied to the CienteDoRepositorios
		/// collection.
		/// </summary>
		private void attach_CienteDoRepositorios(CienteDoRepositorio entity)
		{
			this.SendPropertyChanging();
			entity.Repositorio = this;
		}
		
		private void detach_CienteDoRepositorios(CienteDoRepositorio entity)
		{
			this.SendPropertyChanging();
			entity.Repositorio = null;
		}

		#region Construtor estático.

		/// <summary>
		/// One shared empty-named args instance is reused by every PropertyChanging raise of this
		/// class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#endregion;
	}
}
#pragma warning restore 1591
