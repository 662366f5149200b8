/*
 * Maps a row of dbo.TipoDeCulturaDaCedulaDoProdutorRural for LINQ to SQL: an identity key, a name,
 * an integer Grupo, an optional key into TipoDeMedidaDaCedulaDoProdutorRural, and a long run of
 * non-null bit columns exposed as bool properties. Each plain column setter skips equal values.
 * Otherwise it runs its Changing hook, PropertyChanging, the write, PropertyChanged and its
 * Changed hook, in that order. The measure link has two faces, the IdUnidadeDeMedida key and the
 * TipoDeMedidaDaCedulaDoProdutorRural reference, and once the reference is loaded or assigned only
 * the reference setter may change the key. Two child sets keep their members' back-references
 * pointed here through add and remove callbacks.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoDeCulturaDaCedulaDoProdutorRural")]
	public partial class TipoDeCulturaDaCedulaDoProdutorRural : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every PropertyChanging below reuses this instance. Because its property name is empty, a
		/// listener cannot tell from it which of the many columns is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		/// <summary>
		/// On a new object the bool fields start as false and Grupo as 0 until a setter or a query
		/// fills them. Those are the values an insert writes for these NOT NULL columns when
		/// nothing was set.
		/// </summary>
		private bool _Ativo;
		
		private bool _Excluido;
		
		private bool _AreaTotal;
		
		private bool _FaseDeProducao;
		
		private bool _Periodos;
		
		private bool _ProducaoTotal;
		
		private bool _ProdutividadeEsperadaPorAnimal;
		
		private bool _QuantidadeDeAnimais;
		
		private bool _QuantidadeTotalDeAnimais;
		
		private bool _TipoDeAnimal;
		
		private bool _TipoDeOvo;
		
		private int _Grupo;
		
		private bool _PrecoUnitarioEsperado;
		
		/// <summary>
		/// Null means no measure type is linked. This value and the entity held in
		/// _TipoDeMedidaDaCedulaDoProdutorRural are kept in agreement by the two setters further
		/// down.
		/// </summary>
		private System.Nullable<int> _IdUnidadeDeMedida;
		
		private bool _DataDePlantio;
		
		private bool _DataDeColheita;
		
		private bool _Safras;
		
		private bool _ProdutividadeEsperadaPorHectare;
		
		private bool _QuantidadeDeProdutoDaCpr;
		
		private bool _RegimeDeCriacao;
		
		private EntitySet<CedulaDoProdutorRural> _CedulaDoProdutorRurals;
		
		private EntitySet<TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal> _TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals;
		
		/// <summary>
		/// This starts as an empty EntityRef, so HasLoadedOrAssignedValue stays false until the
		/// entity is loaded or the association setter assigns one, even null. That flag decides
		/// whether the IdUnidadeDeMedida setter may still be used.
		/// </summary>
		private EntityRef<TipoDeMedidaDaCedulaDoProdutorRural> _TipoDeMedidaDaCedulaDoProdutorRural;

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		public TipoDeCulturaDaCedulaDoProdutorRural()
		{
			// Adds and removes on the child sets are routed through the attach_ and detach_
			// methods at the end of the class. OnCreated comes after all three association fields
			// are ready.
			this._CedulaDoProdutorRurals = new EntitySet<CedulaDoProdutorRural>(new Action<CedulaDoProdutorRural>(this.attach_CedulaDoProdutorRurals), new Action<CedulaDoProdutorRural>(this.detach_CedulaDoProdutorRurals));
			this._TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals = new EntitySet<TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal>(new Action<TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal>(this.attach_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals), new Action<TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal>(this.detach_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals));
			this._TipoDeMedidaDaCedulaDoProdutorRural = default(EntityRef<TipoDeMedidaDaCedulaDoProdutorRural>);
			OnCreated();
		}

		/// <summary>
		/// This database identity key is read back into _Id after an insert. CedulaDoProdutorRurals
		/// and the culture-animal link rows match their IdTipoDeCultura against it.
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// This column is declared VarChar(200), while TipoDeCultivar.Nome is VarChar(50). The
		/// setter does no length or null check of its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string Nome
		{
			get
			{
				return this._Nome;
			}
			set
			{
				// OnNomeChanging receives the new value while _Nome still holds the old one. A
				// hook can compare the two, or throw to stop the change before any event fires.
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
		/// Like every bool column here, only a real flip from false to true or back raises events.
		/// UpdateCheck.Never keeps all of them out of the WHERE clause LINQ to SQL builds for
		/// optimistic concurrency on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Ativo", DbType="Bit NOT NULL")]
		public bool Ativo
		{
			get
			{
				return this._Ativo;
			}
			set
			{
				if ((this._Ativo != value))
				{
					this.OnAtivoChanging(value);
					this.SendPropertyChanging();
					this._Ativo = value;
					this.SendPropertyChanged("Ativo");
					this.OnAtivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Excluido", DbType="Bit NOT NULL")]
		public bool Excluido
		{
			get
			{
				return this._Excluido;
			}
			set
			{
				if ((this._Excluido != value))
				{
					this.OnExcluidoChanging(value);
					this.SendPropertyChanging();
					this._Excluido = value;
					this.SendPropertyChanged("Excluido");
					this.OnExcluidoChanged();
				}
			}
		}
		
		/// <summary>
		/// From here to RegimeDeCriacao, every property except Grupo and IdUnidadeDeMedida is a Bit
		/// NOT NULL column with the same setter shape. A new flag needs a field, a property, a
		/// Storage string that matches the field name exactly, and a pair of partial hooks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_AreaTotal", DbType="Bit NOT NULL")]
		public bool AreaTotal
		{
			get
			{
				return this._AreaTotal;
			}
			set
			{
				if ((this._AreaTotal != value))
				{
					this.OnAreaTotalChanging(value);
					this.SendPropertyChanging();
					this._AreaTotal = value;
					this.SendPropertyChanged("AreaTotal");
					this.OnAreaTotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_FaseDeProducao", DbType="Bit NOT NULL")]
		public bool FaseDeProducao
		{
			get
			{
				return this._FaseDeProducao;
			}
			set
			{
				if ((this._FaseDeProducao != value))
				{
					this.OnFaseDeProducaoChanging(value);
					this.SendPropertyChanging();
					this._FaseDeProducao = value;
					// The string passed to SendPropertyChanged must equal the property's name,
					// because PropertyChanged listeners receive it as the name of the changed
					// property.
					this.SendPropertyChanged("FaseDeProducao");
					this.OnFaseDeProducaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Periodos", DbType="Bit NOT NULL")]
		public bool Periodos
		{
			get
			{
				return this._Periodos;
			}
			set
			{
				if ((this._Periodos != value))
				{
					this.OnPeriodosChanging(value);
					this.SendPropertyChanging();
					this._Periodos = value;
					this.SendPropertyChanged("Periodos");
					this.OnPeriodosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ProducaoTotal", DbType="Bit NOT NULL")]
		public bool ProducaoTotal
		{
			get
			{
				return this._ProducaoTotal;
			}
			set
			{
				if ((this._ProducaoTotal != value))
				{
					this.OnProducaoTotalChanging(value);
					this.SendPropertyChanging();
					this._ProducaoTotal = value;
					this.SendPropertyChanged("ProducaoTotal");
					this.OnProducaoTotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ProdutividadeEsperadaPorAnimal", DbType="Bit NOT NULL")]
		public bool ProdutividadeEsperadaPorAnimal
		{
			get
			{
				return this._ProdutividadeEsperadaPorAnimal;
			}
			set
			{
				if ((this._ProdutividadeEsperadaPorAnimal != value))
				{
					this.OnProdutividadeEsperadaPorAnimalChanging(value);
					this.SendPropertyChanging();
					this._ProdutividadeEsperadaPorAnimal = value;
					this.SendPropertyChanged("ProdutividadeEsperadaPorAnimal");
					this.OnProdutividadeEsperadaPorAnimalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_QuantidadeDeAnimais", DbType="Bit NOT NULL")]
		public bool QuantidadeDeAnimais
		{
			get
			{
				return this._QuantidadeDeAnimais;
			}
			set
			{
				if ((this._QuantidadeDeAnimais != value))
				{
					this.OnQuantidadeDeAnimaisChanging(value);
					this.SendPropertyChanging();
					this._QuantidadeDeAnimais = value;
					this.SendPropertyChanged("QuantidadeDeAnimais");
					this.OnQuantidadeDeAnimaisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_QuantidadeTotalDeAnimais", DbType="Bit NOT NULL")]
		public bool QuantidadeTotalDeAnimais
		{
			get
			{
				return this._QuantidadeTotalDeAnimais;
			}
			set
			{
				if ((this._QuantidadeTotalDeAnimais != value))
				{
					this.OnQuantidadeTotalDeAnimaisChanging(value);
					this.SendPropertyChanging();
					this._QuantidadeTotalDeAnimais = value;
					this.SendPropertyChanged("QuantidadeTotalDeAnimais");
					this.OnQuantidadeTotalDeAnimaisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TipoDeAnimal", DbType="Bit NOT NULL")]
		public bool TipoDeAnimal
		{
			get
			{
				return this._TipoDeAnimal;
			}
			set
			{
				if ((this._TipoDeAnimal != value))
				{
					this.OnTipoDeAnimalChanging(value);
					this.SendPropertyChanging();
					this._TipoDeAnimal = value;
					this.SendPropertyChanged("TipoDeAnimal");
					this.OnTipoDeAnimalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TipoDeOvo", DbType="Bit NOT NULL")]
		public bool TipoDeOvo
		{
			get
			{
				return this._TipoDeOvo;
			}
			set
			{
				if ((this._TipoDeOvo != value))
				{
					this.OnTipoDeOvoChanging(value);
					this.SendPropertyChanging();
					this._TipoDeOvo = value;
					this.SendPropertyChanged("TipoDeOvo");
					this.OnTipoDeOvoChanged();
				}
			}
		}
		
		/// <summary>
		/// Grupo is a plain Int NOT NULL column, not a key. No association here refers to it, and
		/// its setter has no foreign-key guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Grupo", DbType="Int NOT NULL")]
		public int Grupo
		{
			get
			{
				return this._Grupo;
			}
			set
			{
				if ((this._Grupo != value))
				{
					this.OnGrupoChanging(value);
					this.SendPropertyChanging();
					this._Grupo = value;
					this.SendPropertyChanged("Grupo");
					this.OnGrupoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_PrecoUnitarioEsperado", DbType="Bit NOT NULL")]
		public bool PrecoUnitarioEsperado
		{
			get
			{
				return this._PrecoUnitarioEsperado;
			}
			set
			{
				if ((this._PrecoUnitarioEsperado != value))
				{
					this.OnPrecoUnitarioEsperadoChanging(value);
					this.SendPropertyChanging();
					this._PrecoUnitarioEsperado = value;
					this.SendPropertyChanged("PrecoUnitarioEsperado");
					this.OnPrecoUnitarioEsperadoChanged();
				}
			}
		}
		
		/// <summary>
		/// This nullable Int column is ThisKey of the TipoDeMedidaDaCedulaDoProdutorRural
		/// association below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUnidadeDeMedida", DbType="Int")]
		public System.Nullable<int> IdUnidadeDeMedida
		{
			get
			{
				return this._IdUnidadeDeMedida;
			}
			set
			{
				// The comparison is lifted over Nullable<int>: null against 5 counts as a change,
				// while null against null does not, so clearing an already empty key raises
				// nothing.
				if ((this._IdUnidadeDeMedida != value))
				{
					// Once the reference is loaded or assigned, writing the raw key could make it
					// disagree with the held entity, so the setter throws before any hook or
					// event. For example, while the reference holds a measure with Id 2, setting
					// IdUnidadeDeMedida = 5 throws and the key stays 2; change the link through
					// the reference instead.
					if (this._TipoDeMedidaDaCedulaDoProdutorRural.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUnidadeDeMedidaChanging(value);
					this.SendPropertyChanging();
					this._IdUnidadeDeMedida = value;
					this.SendPropertyChanged("IdUnidadeDeMedida");
					this.OnIdUnidadeDeMedidaChanged();
				}
			}
		}
		
		/// <summary>
		/// DataDePlantio, like DataDeColheita, holds a bool mapped to a Bit column, not a date
		/// value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDePlantio", DbType="Bit NOT NULL")]
		public bool DataDePlantio
		{
			get
			{
				return this._DataDePlantio;
			}
			set
			{
				if ((this._DataDePlantio != value))
				{
					this.OnDataDePlantioChanging(value);
					this.SendPropertyChanging();
					this._DataDePlantio = value;
					this.SendPropertyChanged("DataDePlantio");
					this.OnDataDePlantioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeColheita", DbType="Bit NOT NULL")]
		public bool DataDeColheita
		{
			get
			{
				return this._DataDeColheita;
			}
			set
			{
				if ((this._DataDeColheita != value))
				{
					this.OnDataDeColheitaChanging(value);
					this.SendPropertyChanging();
					this._DataDeColheita = value;
					this.SendPropertyChanged("DataDeColheita");
					this.OnDataDeColheitaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Safras", DbType="Bit NOT NULL")]
		public bool Safras
		{
			get
			{
				return this._Safras;
			}
			set
			{
				if ((this._Safras != value))
				{
					this.OnSafrasChanging(value);
					this.SendPropertyChanging();
					this._Safras = value;
					this.SendPropertyChanged("Safras");
					this.OnSafrasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ProdutividadeEsperadaPorHectare", DbType="Bit NOT NULL")]
		public bool ProdutividadeEsperadaPorHectare
		{
			get
			{
				return this._ProdutividadeEsperadaPorHectare;
			}
			set
			{
				if ((this._ProdutividadeEsperadaPorHectare != value))
				{
					this.OnProdutividadeEsperadaPorHectareChanging(value);
					this.SendPropertyChanging();
					this._ProdutividadeEsperadaPorHectare = value;
					this.SendPropertyChanged("ProdutividadeEsperadaPorHectare");
					this.OnProdutividadeEsperadaPorHectareChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_QuantidadeDeProdutoDaCpr", DbType="Bit NOT NULL")]
		public bool QuantidadeDeProdutoDaCpr
		{
			get
			{
				return this._QuantidadeDeProdutoDaCpr;
			}
			set
			{
				if ((this._QuantidadeDeProdutoDaCpr != value))
				{
					this.OnQuantidadeDeProdutoDaCprChanging(value);
					this.SendPropertyChanging();
					this._QuantidadeDeProdutoDaCpr = value;
					this.SendPropertyChanged("QuantidadeDeProdutoDaCpr");
					this.OnQuantidadeDeProdutoDaCprChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_RegimeDeCriacao", DbType="Bit NOT NULL")]
		public bool RegimeDeCriacao
		{
			get
			{
				return this._RegimeDeCriacao;
			}
			set
			{
				if ((this._RegimeDeCriacao != value))
				{
					this.OnRegimeDeCriacaoChanging(value);
					this.SendPropertyChanging();
					this._RegimeDeCriacao = value;
					this.SendPropertyChanged("RegimeDeCriacao");
					this.OnRegimeDeCriacaoChanged();
				}
			}
		}
		
		/// <summary>
		/// This set holds the CedulaDoProdutorRural rows whose IdTipoDeCultura equals this Id.
		/// Assigning a whole collection goes through Assign, which passes each removed and added
		/// row through the callbacks at the end of the class.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeCulturaDaCedulaDoProdutorRural_CedulaDoProdutorRural", Storage="_CedulaDoProdutorRurals", ThisKey="Id", OtherKey="IdTipoDeCultura")]
		public EntitySet<CedulaDoProdutorRural> CedulaDoProdutorRurals
		{
			get
			{
				return this._CedulaDoProdutorRurals;
			}
			set
			{
				this._CedulaDoProdutorRurals.Assign(value);
			}
		}
		
		/// <summary>
		/// This set holds link rows that pair this culture with animal types. Their own
		/// TipoDeCulturaDaCedulaDoProdutorRural setter adds or removes them here, and the callbacks
		/// below set that reference, so either side can make a pairing.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeCulturaDaCedulaDoProdutorRural_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal", Storage="_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals", ThisKey="Id", OtherKey="IdTipoDeCultura")]
		public EntitySet<TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal> TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals
		{
			get
			{
				return this._TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals;
			}
			set
			{
				this._TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the key holder: IdUnidadeDeMedida here matches the
		/// measure type's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeMedidaDaCedulaDoProdutorRural_TipoDeCulturaDaCedulaDoProdutorRural", Storage="_TipoDeMedidaDaCedulaDoProdutorRural", ThisKey="IdUnidadeDeMedida", OtherKey="Id", IsForeignKey=true)]
		public TipoDeMedidaDaCedulaDoProdutorRural TipoDeMedidaDaCedulaDoProdutorRural
		{
			get
			{
				return this._TipoDeMedidaDaCedulaDoProdutorRural.Entity;
			}
			set
			{
				TipoDeMedidaDaCedulaDoProdutorRural previousValue = this._TipoDeMedidaDaCedulaDoProdutorRural.Entity;
				// The body runs when the entity differs, or when the reference was never loaded or
				// assigned, so a first assignment of null still takes effect. For example, on a
				// new object with IdUnidadeDeMedida = 7, assigning null here passes the test and
				// clears the key to null, and from then on the key setter throws.
				if (((previousValue != value) 
							|| (this._TipoDeMedidaDaCedulaDoProdutorRural.HasLoadedOrAssignedValue == false)))
				{
					// A single PropertyChanging covers the whole swap: old link removed, new link
					// added and key rewritten.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The held entity is cleared before Remove is called. If the removal leads
						// back into this setter with null, previousValue is then null and equal to
						// the incoming value while the reference counts as assigned, so the nested
						// call does nothing.
						this._TipoDeMedidaDaCedulaDoProdutorRural.Entity = null;
						previousValue.TipoDeCulturaDaCedulaDoProdutorRurals.Remove(this);
					}
					this._TipoDeMedidaDaCedulaDoProdutorRural.Entity = value;
					if ((value != null))
					{
						// Adding this to the new measure's collection links the other end. The key
						// field is then written directly, which bypasses the IdUnidadeDeMedida
						// guard, hooks and notification; a measure whose Id is 4 leaves
						// _IdUnidadeDeMedida at 4.
						value.TipoDeCulturaDaCedulaDoProdutorRurals.Add(this);
						this._IdUnidadeDeMedida = value.Id;
					}
					else
					{
						// With no measure, the key becomes null, matching the nullable column.
						this._IdUnidadeDeMedida = default(Nullable<int>);
					}
					// Only the reference's name is announced. No PropertyChanged is raised for
					// IdUnidadeDeMedida, even though its field may have changed.
					this.SendPropertyChanged("TipoDeMedidaDaCedulaDoProdutorRural");
				}
			}
		}

		/// <summary>
		/// The event fires only when there is a subscriber. The method is protected virtual, so a
		/// subclass can change how changes are announced.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the shared changing args, a new PropertyChangedEventArgs is built on each call
		/// and carries the real property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The CedulaDoProdutorRurals set runs this when a row is added. It points the row's
		/// TipoDeCulturaDaCedulaDoProdutorRural reference back here, so both sides agree.
		/// </summary>
		private void attach_CedulaDoProdutorRurals(CedulaDoProdutorRural entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeCulturaDaCedulaDoProdutorRural = this;
		}
		
		/// <summary>
		/// On removal, this object raises PropertyChanging and then clears the row's back-reference
		/// to null.
		/// </summary>
		private void detach_CedulaDoProdutorRurals(CedulaDoProdutorRural entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeCulturaDaCedulaDoProdutorRural = null;
		}
		
		/// <summary>
		/// This is reached when a link row is added, including from that row's own
		/// TipoDeCulturaDaCedulaDoProdutorRural setter. The assignment back to this object then
		/// finds the same entity already held and does nothing, which ends the round trip.
		/// </summary>
		private void attach_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals(TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeCulturaDaCedulaDoProdutorRural = this;
		}
		
		/// <summary>
		/// This mirrors the add case. When the link row's setter started the removal, the nested
		/// null assignment meets a reference it already cleared and stops there.
		/// </summary>
		private void detach_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals(TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeCulturaDaCedulaDoProdutorRural = null;
		}

		/// <summary>
		/// Each Changing hook receives the incoming value before the field is written, and each
		/// Changed hook runs after PropertyChanged. No hooks exist for the association properties,
		/// so reference changes reach extensions only through the events.
		/// </summary>
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnNomeChanging(string value);
		partial void OnNomeChanged();
		partial void OnAtivoChanging(bool value);
		partial void OnAtivoChanged();
		partial void OnExcluidoChanging(bool value);
		partial void OnExcluidoChanged();
		partial void OnAreaTotalChanging(bool value);
		partial void OnAreaTotalChanged();
		partial void OnFaseDeProducaoChanging(bool value);
		partial void OnFaseDeProducaoChanged();
		partial void OnPeriodosChanging(bool value);
		partial void OnPeriodosChanged();
		partial void OnProducaoTotalChanging(bool value);
		partial void OnProducaoTotalChanged();
		partial void OnProdutividadeEsperadaPorAnimalChanging(bool value);
		partial void OnProdutividadeEsperadaPorAnimalChanged();
		partial void OnQuantidadeDeAnimaisChanging(bool value);
		partial void OnQuantidadeDeAnimaisChanged();
		partial void OnQuantidadeTotalDeAnimaisChanging(bool value);
		partial void OnQuantidadeTotalDeAnimaisChanged();
		partial void OnTipoDeAnimalChanging(bool value);
		partial void OnTipoDeAnimalChanged();
		partial void OnTipoDeOvoChanging(bool value);
		partial void OnTipoDeOvoChanged();
		partial void OnGrupoChanging(int value);
		partial void OnGrupoChanged();
		partial void OnPrecoUnitarioEsperadoChanging(bool value);
		partial void OnPrecoUnitarioEsperadoChanged();
		partial void OnIdUnidadeDeMedidaChanging(System.Nullable<int> value);
		partial void OnIdUnidadeDeMedidaChanged();
		partial void OnDataDePlantioChanging(bool value);
		partial void OnDataDePlantioChanged();
		partial void OnDataDeColheitaChanging(bool value);
		partial void OnDataDeColheitaChanged();
		partial void OnSafrasChanging(bool value);
		partial void OnSafrasChanged();
		partial void OnProdutividadeEsperadaPorHectareChanging(bool value);
		partial void OnProdutividadeEsperadaPorHectareChanged();
		partial void OnQuantidadeDeProdutoDaCprChanging(bool value);
		partial void OnQuantidadeDeProdutoDaCprChanged();
		partial void OnRegimeDeCriacaoChanging(bool value);
		partial void OnRegimeDeCriacaoChanged();
	}
}
#pragma warning restore 1591
