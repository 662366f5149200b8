/*
 * Maps a row of dbo.Cidade for LINQ to SQL: an identity key, a name, a two-character state code,
 * and navigation to rows of seven other tables that refer back to the city. Every scalar setter
 * runs the same sequence of partial hook, changing event, field write, changed event and partial
 * hook, so a tracking DataContext sees the change before it lands. Six relations are EntitySet
 * collections whose attach and detach callbacks set or clear each child's Cidade reference. The
 * seventh is a single EntityRef whose setter keeps both ends in step itself.
 */
#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Cidade")]
	public  partial class Cidade : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance with an empty property name is shared by every changing notification,
		/// because the changing event here only signals that some value is about to change and
		/// never says which.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private string _Uf;
		
		private EntitySet<Associado> _Associados;
		
		/// <summary>
		/// Holds at most one related declaration, matched by this city's Id against IdCidade on the
		/// other side and marked unique, so the foreign key lives on the declaration, not on the
		/// city.
		/// </summary>
		private EntityRef<DeclaracaoDeResponsabilidadeAmbiental> _DeclaracaoDeResponsabilidadeAmbiental;
		
		private EntitySet<Matricula> _Matriculas;
		
		private EntitySet<Oficio> _Oficios;
		
		private EntitySet<ProagroAnaliseSolicitacao> _ProagroAnaliseSolicitacaos;
		
		private EntitySet<ProdutividadeGrupo> _ProdutividadeGrupos;
		
		private EntitySet<UnidadeAtendimento> _UnidadeAtendimentos;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnNomeChanging(string value);
		partial void OnNomeChanged();
		partial void OnUfChanging(string value);
		partial void OnUfChanged();
		#endregion
		
		#region Construtores
		public Cidade()
		{
			// Passing attach_Associados and detach_Associados means that adding an Associado to
			// this set points its Cidade at this city, and removing it clears that reference; the
			// collections below are wired the same way.
			this._Associados = new EntitySet<Associado>(new Action<Associado>(this.attach_Associados), new Action<Associado>(this.detach_Associados));
			this._DeclaracaoDeResponsabilidadeAmbiental = default(EntityRef<DeclaracaoDeResponsabilidadeAmbiental>);
			this._Matriculas = new EntitySet<Matricula>(new Action<Matricula>(this.attach_Matriculas), new Action<Matricula>(this.detach_Matriculas));
			this._Oficios = new EntitySet<Oficio>(new Action<Oficio>(this.attach_Oficios), new Action<Oficio>(this.detach_Oficios));
			this._ProagroAnaliseSolicitacaos = new EntitySet<ProagroAnaliseSolicitacao>(new Action<ProagroAnaliseSolicitacao>(this.attach_ProagroAnaliseSolicitacaos), new Action<ProagroAnaliseSolicitacao>(this.detach_ProagroAnaliseSolicitacaos));
			this._ProdutividadeGrupos = new EntitySet<ProdutividadeGrupo>(new Action<ProdutividadeGrupo>(this.attach_ProdutividadeGrupos), new Action<ProdutividadeGrupo>(this.detach_ProdutividadeGrupos));
			this._UnidadeAtendimentos = new EntitySet<UnidadeAtendimento>(new Action<UnidadeAtendimento>(this.attach_UnidadeAtendimentos), new Action<UnidadeAtendimento>(this.detach_UnidadeAtendimentos));
			OnCreated();
		}
		#endregion
		/// <summary>
		/// The database assigns Id on insert (IDENTITY, IsDbGenerated), and AutoSync.OnInsert
		/// copies it back into _Id afterwards; UpdateCheck.Never keeps this and the other columns
		/// out of the optimistic concurrency check on update.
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
				// Assigning the value already held does nothing: no hooks run and no events fire,
				// so no notification reaches a tracking DataContext.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					// SendPropertyChanging must come before the field write, because a tracking
					// DataContext takes its copy of the original values when this event fires.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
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
					this.OnNomeChanging(value);
					this.SendPropertyChanging();
					this._Nome = value;
					this.SendPropertyChanged("Nome");
					this.OnNomeChanged();
				}
			}
		}
		
		/// <summary>
		/// Uf maps to a fixed two-character, non-null column; the setter itself checks neither
		/// length nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Uf", DbType="Char(2) NOT NULL", CanBeNull=false)]
		public string Uf
		{
			get
			{
				return this._Uf;
			}
			set
			{
				if ((this._Uf != value))
				{
					this.OnUfChanging(value);
					this.SendPropertyChanging();
					this._Uf = value;
					this.SendPropertyChanged("Uf");
					this.OnUfChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_Associado", Storage="_Associados", ThisKey="Id", OtherKey="IdCidade")]
		public EntitySet<Associado> Associados
		{
			get
			{
				return this._Associados;
			}
			set
			{
				// Assign replaces the current contents with the given sequence instead of swapping
				// the collection object, so the detach callback runs for dropped entries and the
				// attach callback for added ones.
				this._Associados.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_DeclaracaoDeResponsabilidadeAmbiental", Storage="_DeclaracaoDeResponsabilidadeAmbiental", ThisKey="Id", OtherKey="IdCidade", IsUnique=true, IsForeignKey=false)]
		public DeclaracaoDeResponsabilidadeAmbiental DeclaracaoDeResponsabilidadeAmbiental
		{
			get
			{
				return this._DeclaracaoDeResponsabilidadeAmbiental.Entity;
			}
			set
			{
				DeclaracaoDeResponsabilidadeAmbiental previousValue = this._DeclaracaoDeResponsabilidadeAmbiental.Entity;
				// Proceeds when the value differs or when the reference was never loaded or
				// assigned, so even a first assignment of null marks the reference as assigned and
				// stops a later lazy load.
				if (((previousValue != value) 
							|| (this._DeclaracaoDeResponsabilidadeAmbiental.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before previousValue.Cidade is set to null, so if
						// that assignment comes back into this setter it finds no old value to
						// detach again.
						this._DeclaracaoDeResponsabilidadeAmbiental.Entity = null;
						previousValue.Cidade = null;
					}
					this._DeclaracaoDeResponsabilidadeAmbiental.Entity = value;
					if ((value != null))
					{
						value.Cidade = this;
					}
					this.SendPropertyChanged("DeclaracaoDeResponsabilidadeAmbiental");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_Matricula", Storage="_Matriculas", ThisKey="Id", OtherKey="IdCidade")]
		public EntitySet<Matricula> Matriculas
		{
			get
			{
				return this._Matriculas;
			}
			set
			{
				this._Matriculas.Assign(value);
			}
		}
		
		/// <summary>
		/// Unlike the other collections, Oficio rows refer to the city through a column named
		/// Comarca rather than IdCidade.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_Oficio", Storage="_Oficios", ThisKey="Id", OtherKey="Comarca")]
		public EntitySet<Oficio> Oficios
		{
			get
			{
				return this._Oficios;
			}
			set
			{
				this._Oficios.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_ProagroAnaliseSolicitacao", Storage="_ProagroAnaliseSolicitacaos", ThisKey="Id", OtherKey="IdCidade")]
		public EntitySet<ProagroAnaliseSolicitacao> ProagroAnaliseSolicitacaos
		{
			get
			{
				return this._ProagroAnaliseSolicitacaos;
			}
			set
			{
				this._ProagroAnaliseSolicitacaos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_ProdutividadeGrupo", Storage="_ProdutividadeGrupos", ThisKey="Id", OtherKey="IdCidade")]
		public EntitySet<ProdutividadeGrupo> ProdutividadeGrupos
		{
			get
			{
				return this._ProdutividadeGrupos;
			}
			set
			{
				this._ProdutividadeGrupos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_UnidadeAtendimento", Storage="_UnidadeAtendimentos", ThisKey="Id", OtherKey="IdCidade")]
		public EntitySet<UnidadeAtendimento> UnidadeAtendimentos
		{
			get
			{
				return this._UnidadeAtendimentos;
			}
			set
			{
				this._UnidadeAtendimentos.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every setter and every attach or detach callback; the null check skips the
		/// raise when nobody has subscribed.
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
		/// Invoked by _Associados when an Associado is added: this city's changing event fires
		/// first, then the child's Cidade is set, the child being the side that holds IdCidade.
		/// </summary>
		private void attach_Associados(Associado entity)
		{
			this.SendPropertyChanging();
			entity.Cidade = this;
		}
		
		private void detach_Associados(Associado entity)
		{
			this.SendPropertyChanging();
			entity.Cidade = null;
		}
		
		private void attach_Matriculas(Matricula entity)
		{
			this.SendPropertyChanging();
			entity.Cidade = this;
		}
		
		private void detach_Matriculas(Matricula entity)
		{
			this.SendPropertyChanging();
			entity.Cidade = null;
		}
		
		private void attach_Oficios(Oficio entity)
		{
			this.SendPropertyChanging();
			entity.Cidade = this;
		}
		
		private void detach_Oficios(Oficio entity)
		{
			this.SendPropertyChanging();
			entity.Cidade = null;
		}
		
		private void attach_ProagroAnaliseSolicitacaos(ProagroAnaliseSolicitacao entity)
		{
			this.SendPropertyChanging();
			entity.Cidade = this;
		}
		
		private void detach_ProagroAnaliseSolicitacaos(ProagroAnaliseSolicitacao entity)
		{
			this.SendPropertyChanging();
			entity.Cidade = null;
		}
		
		private void attach_ProdutividadeGrupos(ProdutividadeGrupo entity)
		{
			this.SendPropertyChanging();
			entity.Cidade = this;
		}
		
		private void detach_ProdutividadeGrupos(ProdutividadeGrupo entity)
		{
			this.SendPropertyChanging();
			entity.Cidade = null;
		}
		
		private void attach_UnidadeAtendimentos(UnidadeAtendimento entity)
		{
			this.SendPropertyChanging();
			entity.Cidade = this;
		}
		
		private void detach_UnidadeAtendimentos(UnidadeAtendimento entity)
		{
			this.SendPropertyChanging();
			// Same pairing as the other detach callbacks: the changing event precedes clearing the
			// child's Cidade reference.
			entity.Cidade = null;
		}
	}
}
#pragma warning restore 1591
