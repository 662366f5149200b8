#pragma warning disable 1591

namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoCultura")]
	[global::System.ComponentModel.DataAnnotations.MetadataTypeAttribute(typeof(TipoCulturaMetadata))]
	public partial class TipoCultura : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One PropertyChangingEventArgs with an empty property name is shared by every instance
		/// and reused for every PropertyChanging event, so raising it allocates nothing; listeners
		/// learn only that the object is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		/// <summary>
		/// Holds the identity key; on a new instance it stays 0 until an insert copies back the
		/// value the database generated.
		/// </summary>
		private int _Id;
		private string _Descricao;
		private bool _SolicitarDataPlantio;
		private string _UnidadeMedida;
		private bool _Ativo;
		private bool _Excluido;
		private bool _UsadoNoCadastroDeProdutividade;
		private bool _SolicitarSafra;
		private bool _AtividadeBovina;
		private bool _AtividadeAvicola;
		/// <summary>
		/// Unlike most string columns here, this one may be null, as its VarChar(6) mapping has no
		/// NOT NULL.
		/// </summary>
		private string _Codigo;
		private bool _SolicitarTipoDeAdDoSolo;
		/// <summary>
		/// Nullable so a row with no value stays distinct from 0; Agricola and Pecuaria read this
		/// field through its property.
		/// </summary>
		private int? _FinalidadeDaCultura;
		private bool _BovinosCorte;
		private bool _BovinosLeite;
		/// <summary>
		/// The EntitySet fields are created once in the constructor and never replaced; the public
		/// setters only call Assign on them.
		/// </summary>
		private EntitySet<CodigoDeExcecaoPelaCultura> _CodigoDeExcecaoPelaCulturas;
		private EntitySet<CulturaSistemaDeProducao> _CulturaSistemaDeProducaos;
		private EntitySet<ProdutividadeGrupo> _ProdutividadeGrupos;
		private EntitySet<RenovacaoSimplificada> _RenovacaoSimplificadas;
		private EntitySet<SeguroProagro> _SeguroProagros;
		private EntitySet<TipoSubcultura> _TipoSubculturas;
		private EntitySet<Proposta> _Propostas;
		private EntitySet<TecnologiaDoTipoDeCultura> _TecnologiaDoTipoDeCulturas;

		#region Extensibility Method Definitions
		/// <summary>
		/// Partial methods with no implementation are removed together with their calls, so these
		/// hooks cost nothing unless another part of this partial class implements them; each
		/// Changing hook receives the proposed value while the field still holds the old one.
		/// </summary>
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnDescricaoChanging(string value);
		partial void OnDescricaoChanged();
		partial void OnSolicitarDataPlantioChanging(bool value);
		partial void OnSolicitarDataPlantioChanged();
		partial void OnUnidadeMedidaChanging(string value);
		partial void OnUnidadeMedidaChanged();
		partial void OnAtivoChanging(bool value);
		partial void OnAtivoChanged();
		partial void OnExcluidoChanging(bool value);
		partial void OnExcluidoChanged();
		partial void OnUsadoNoCadastroDeProdutividadeChanging(bool value);
		partial void OnUsadoNoCadastroDeProdutividadeChanged();
		partial void OnSolicitarSafraChanging(bool value);
		partial void OnSolicitarSafraChanged();
		partial void OnAtividadeBovinaChanging(bool value);
		partial void OnAtividadeBovinaChanged();
		partial void OnAtividadeAvicolaChanging(bool value);
		partial void OnAtividadeAvicolaChanged();
		partial void OnCodigoChanging(string value);
		partial void OnCodigoChanged();
		partial void OnSolicitarTipoDeAdDoSoloChanging(bool value);
		partial void OnSolicitarTipoDeAdDoSoloChanged();
		partial void OnFinalidadeDaCulturaChanging(int? value);
		partial void OnFinalidadeDaCulturaChanged();
		partial void OnBovinosCorteChanging(bool value);
		partial void OnBovinosCorteChanged();
		partial void OnBovinosLeiteChanging(bool value);
		partial void OnBovinosLeiteChanged();
		#endregion

		/// <summary>
		/// Every EntitySet is given its attach and detach callbacks before OnCreated runs, so an
		/// OnCreated implementation already finds usable, empty collections.
		/// </summary>
		public TipoCultura()
		{
			this._CodigoDeExcecaoPelaCulturas = new EntitySet<CodigoDeExcecaoPelaCultura>(new Action<CodigoDeExcecaoPelaCultura>(this.attach_CodigoDeExcecaoPelaCulturas), new Action<CodigoDeExcecaoPelaCultura>(this.detach_CodigoDeExcecaoPelaCulturas));
			this._CulturaSistemaDeProducaos = new EntitySet<CulturaSistemaDeProducao>(new Action<CulturaSistemaDeProducao>(this.attach_CulturaSistemaDeProducaos), new Action<CulturaSistemaDeProducao>(this.detach_CulturaSistemaDeProducaos));
			this._ProdutividadeGrupos = new EntitySet<ProdutividadeGrupo>(new Action<ProdutividadeGrupo>(this.attach_ProdutividadeGrupos), new Action<ProdutividadeGrupo>(this.detach_ProdutividadeGrupos));
			this._RenovacaoSimplificadas = new EntitySet<RenovacaoSimplificada>(new Action<RenovacaoSimplificada>(this.attach_RenovacaoSimplificadas), new Action<RenovacaoSimplificada>(this.detach_RenovacaoSimplificadas));
			this._SeguroProagros = new EntitySet<SeguroProagro>(new Action<SeguroProagro>(this.attach_SeguroProagros), new Action<SeguroProagro>(this.detach_SeguroProagros));
			this._TipoSubculturas = new EntitySet<TipoSubcultura>(new Action<TipoSubcultura>(this.attach_TipoSubculturas), new Action<TipoSubcultura>(this.detach_TipoSubculturas));
			this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));
			this._TecnologiaDoTipoDeCulturas = new EntitySet<TecnologiaDoTipoDeCultura>(new Action<TecnologiaDoTipoDeCultura>(this.attach_TecnologiaDoTipoDeCulturas), new Action<TecnologiaDoTipoDeCultura>(this.detach_TecnologiaDoTipoDeCulturas));
			OnCreated();
		}

		/// <summary>
		/// IsDbGenerated keeps the key out of the INSERT, and AutoSync.OnInsert reads the generated
		/// value back after it; like every column in these classes it has UpdateCheck.Never, so no
		/// original values are compared when an update is saved.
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
				// The equality guard makes assigning the current value a no-op: no hooks run and
				// no events are raised.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					// PropertyChanging is raised before the field is overwritten, so a listener
					// can still read the value being replaced.
					this.SendPropertyChanging();
					this._Id = value;
					// The name passed here must match the property name exactly, or listeners
					// filtering by name miss the change.
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		/// <summary>
		/// String != compares contents, so assigning an equal string held in another instance
		/// triggers nothing; the setter accepts null even though the mapping says CanBeNull=false
		/// and the column is NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descricao", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.OnDescricaoChanging(value);
					this.SendPropertyChanging();
					this._Descricao = value;
					this.SendPropertyChanged("Descricao");
					this.OnDescricaoChanged();
				}
			}
		}

		/// <summary>
		/// A Bit NOT NULL column maps to a plain bool, so a new instance holds false until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SolicitarDataPlantio", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SolicitarDataPlantio
		{
			get
			{
				return this._SolicitarDataPlantio;
			}
			set
			{
				if ((this._SolicitarDataPlantio != value))
				{
					this.OnSolicitarDataPlantioChanging(value);
					this.SendPropertyChanging();
					this._SolicitarDataPlantio = value;
					this.SendPropertyChanged("SolicitarDataPlantio");
					this.OnSolicitarDataPlantioChanged();
				}
			}
		}

		/// <summary>
		/// Same VarChar(200) NOT NULL mapping as Descricao; length is not checked in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnidadeMedida", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string UnidadeMedida
		{
			get
			{
				return this._UnidadeMedida;
			}
			set
			{
				if ((this._UnidadeMedida != value))
				{
					this.OnUnidadeMedidaChanging(value);
					this.SendPropertyChanging();
					this._UnidadeMedida = value;
					this.SendPropertyChanged("UnidadeMedida");
					this.OnUnidadeMedidaChanged();
				}
			}
		}

		/// <summary>
		/// Ativo and Excluido are separate bit columns; nothing in this class keeps them consistent
		/// with each other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ativo", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Excluido", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		/// Plain bit flag with the same setter sequence; no other member here reads it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsadoNoCadastroDeProdutividade", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UsadoNoCadastroDeProdutividade
		{
			get
			{
				return this._UsadoNoCadastroDeProdutividade;
			}
			set
			{
				if ((this._UsadoNoCadastroDeProdutividade != value))
				{
					this.OnUsadoNoCadastroDeProdutividadeChanging(value);
					this.SendPropertyChanging();
					this._UsadoNoCadastroDeProdutividade = value;
					this.SendPropertyChanged("UsadoNoCadastroDeProdutividade");
					this.OnUsadoNoCadastroDeProdutividadeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SolicitarSafra", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SolicitarSafra
		{
			get
			{
				return this._SolicitarSafra;
			}
			set
			{
				if ((this._SolicitarSafra != value))
				{
					this.OnSolicitarSafraChanging(value);
					this.SendPropertyChanging();
					this._SolicitarSafra = value;
					this.SendPropertyChanged("SolicitarSafra");
					this.OnSolicitarSafraChanged();
				}
			}
		}

		/// <summary>
		/// AtividadeBovina, BovinosCorte and BovinosLeite are independent columns; the class does
		/// not relate one to another.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AtividadeBovina", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AtividadeBovina
		{
			get
			{
				return this._AtividadeBovina;
			}
			set
			{
				if ((this._AtividadeBovina != value))
				{
					this.OnAtividadeBovinaChanging(value);
					this.SendPropertyChanging();
					this._AtividadeBovina = value;
					this.SendPropertyChanged("AtividadeBovina");
					this.OnAtividadeBovinaChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AtividadeAvicola", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AtividadeAvicola
		{
			get
			{
				return this._AtividadeAvicola;
			}
			set
			{
				if ((this._AtividadeAvicola != value))
				{
					this.OnAtividadeAvicolaChanging(value);
					this.SendPropertyChanging();
					this._AtividadeAvicola = value;
					this.SendPropertyChanged("AtividadeAvicola");
					this.OnAtividadeAvicolaChanged();
				}
			}
		}

		/// <summary>
		/// The setter does not check length; only the VarChar(6) column limits it, and null is
		/// allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codigo", DbType="VarChar(6)", UpdateCheck=UpdateCheck.Never)]
		public string Codigo
		{
			get
			{
				return this._Codigo;
			}
			set
			{
				if ((this._Codigo != value))
				{
					this.OnCodigoChanging(value);
					this.SendPropertyChanging();
					this._Codigo = value;
					this.SendPropertyChanged("Codigo");
					this.OnCodigoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SolicitarTipoDeAdDoSolo", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SolicitarTipoDeAdDoSolo
		{
			get
			{
				return this._SolicitarTipoDeAdDoSolo;
			}
			set
			{
				if ((this._SolicitarTipoDeAdDoSolo != value))
				{
					this.OnSolicitarTipoDeAdDoSoloChanging(value);
					this.SendPropertyChanging();
					this._SolicitarTipoDeAdDoSolo = value;
					this.SendPropertyChanged("SolicitarTipoDeAdDoSolo");
					this.OnSolicitarTipoDeAdDoSoloChanged();
				}
			}
		}

		/// <summary>
		/// Lifted != on int? treats null and 0 as different and two nulls as equal, so changing
		/// null to 0 raises events but null to null does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalidadeDaCultura", DbType="Int NULL", UpdateCheck=UpdateCheck.Never)]
		public int? FinalidadeDaCultura
		{
			get
			{
				return this._FinalidadeDaCultura;
			}
			set
			{
				// Example: from 1 to 1 nothing happens; from 1 to null the hooks and both events
				// fire, and Agricola and Pecuaria then both read false.
				if ((this._FinalidadeDaCultura != value))
				{
					this.OnFinalidadeDaCulturaChanging(value);
					this.SendPropertyChanging();
					this._FinalidadeDaCultura = value;
					this.SendPropertyChanged("FinalidadeDaCultura");
					this.OnFinalidadeDaCulturaChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BovinosCorte", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool BovinosCorte
		{
			get
			{
				return this._BovinosCorte;
			}
			set
			{
				if ((this._BovinosCorte != value))
				{
					this.OnBovinosCorteChanging(value);
					this.SendPropertyChanging();
					this._BovinosCorte = value;
					this.SendPropertyChanged("BovinosCorte");
					this.OnBovinosCorteChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BovinosLeite", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool BovinosLeite
		{
			get
			{
				return this._BovinosLeite;
			}
			set
			{
				if ((this._BovinosLeite != value))
				{
					this.OnBovinosLeiteChanging(value);
					this.SendPropertyChanging();
					this._BovinosLeite = value;
					this.SendPropertyChanged("BovinosLeite");
					this.OnBovinosLeiteChanged();
				}
			}
		}

		/// <summary>
		/// Children are matched by comparing this row's Id to the child's IdTipoDeCultura; the
		/// child column name differs between associations (IdTipoDeCultura or IdTipoCultura), so
		/// each OtherKey must be kept as written.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_CodigoDeExcecaoPelaCultura", Storage="_CodigoDeExcecaoPelaCulturas", ThisKey="Id", OtherKey="IdTipoDeCultura")]
		public EntitySet<CodigoDeExcecaoPelaCultura> CodigoDeExcecaoPelaCulturas
		{
			get
			{
				return this._CodigoDeExcecaoPelaCulturas;
			}
			set
			{
				// Assign refills the existing set from the given sequence rather than swapping in
				// a new object, so code already holding this EntitySet keeps seeing the current
				// contents.
				this._CodigoDeExcecaoPelaCulturas.Assign(value);
			}
		}

		/// <summary>
		/// Keyed on the child's IdTipoCultura, without the "De" used by the association above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_CulturaSistemaDeProducao", Storage="_CulturaSistemaDeProducaos", ThisKey="Id", OtherKey="IdTipoCultura")]
		public EntitySet<CulturaSistemaDeProducao> CulturaSistemaDeProducaos
		{
			get
			{
				return this._CulturaSistemaDeProducaos;
			}
			set
			{
				this._CulturaSistemaDeProducaos.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_ProdutividadeGrupo", Storage="_ProdutividadeGrupos", ThisKey="Id", OtherKey="IdTipoCultura")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_RenovacaoSimplificada", Storage="_RenovacaoSimplificadas", ThisKey="Id", OtherKey="IdTipoDeCultura")]
		public EntitySet<RenovacaoSimplificada> RenovacaoSimplificadas
		{
			get
			{
				return this._RenovacaoSimplificadas;
			}
			set
			{
				this._RenovacaoSimplificadas.Assign(value);
			}
		}

		/// <summary>
		/// SeguroProagro and Proposta children also belong to a TipoDeAdDoSolo through a separate
		/// key, so one child can hang under both parents.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_SeguroProagro", Storage="_SeguroProagros", ThisKey="Id", OtherKey="IdTipoDeCultura")]
		public EntitySet<SeguroProagro> SeguroProagros
		{
			get
			{
				return this._SeguroProagros;
			}
			set
			{
				this._SeguroProagros.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_TipoSubcultura", Storage="_TipoSubculturas", ThisKey="Id", OtherKey="IdTipoCultura")]
		public EntitySet<TipoSubcultura> TipoSubculturas
		{
			get
			{
				return this._TipoSubculturas;
			}
			set
			{
				this._TipoSubculturas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_Proposta", Storage="_Propostas", ThisKey="Id", OtherKey="IdTipoDeCultura")]
		public EntitySet<Proposta> Propostas
		{
			get
			{
				return this._Propostas;
			}
			set
			{
				this._Propostas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_TecnologiaDoTipoDeCultura", Storage="_TecnologiaDoTipoDeCulturas", ThisKey="Id", OtherKey="IdTipoCultura")]
		public EntitySet<TecnologiaDoTipoDeCultura> TecnologiaDoTipoDeCulturas
		{
			get
			{
				return this._TecnologiaDoTipoDeCulturas;
			}
			set
			{
				this._TecnologiaDoTipoDeCulturas.Assign(value);
			}
		}

		/// <summary>
		/// Raised through SendPropertyChanging by every setter and by each attach and detach
		/// callback.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanging only when a handler is subscribed, always with the shared
		/// empty-name arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Builds new arguments on each call so the listener receives the name of the property that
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
		/// Runs when an entity is added to CodigoDeExcecaoPelaCulturas: announces the change on
		/// this object, then points the child's TipoCultura reference back here so both ends of the
		/// association agree.
		/// </summary>
		private void attach_CodigoDeExcecaoPelaCulturas(CodigoDeExcecaoPelaCultura entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = this;
		}

		/// <summary>
		/// Runs when an entity leaves the set: after the same notification it clears the child's
		/// reference, leaving the child without a TipoCultura.
		/// </summary>
		private void detach_CodigoDeExcecaoPelaCulturas(CodigoDeExcecaoPelaCultura entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = null;
		}

		/// <summary>
		/// Same attach pattern for CulturaSistemaDeProducaos.
		/// </summary>
		private void attach_CulturaSistemaDeProducaos(CulturaSistemaDeProducao entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = this;
		}

		private void detach_CulturaSistemaDeProducaos(CulturaSistemaDeProducao entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = null;
		}

		/// <summary>
		/// Same attach pattern for ProdutividadeGrupos; the matching detach below clears the
		/// reference.
		/// </summary>
		private void attach_ProdutividadeGrupos(ProdutividadeGrupo entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = this;
		}

		private void detach_ProdutividadeGrupos(ProdutividadeGrupo entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = null;
		}

		/// <summary>
		/// Same attach pattern for RenovacaoSimplificadas.
		/// </summary>
		private void attach_RenovacaoSimplificadas(RenovacaoSimplificada entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = this;
		}

		private void detach_RenovacaoSimplificadas(RenovacaoSimplificada entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = null;
		}

		/// <summary>
		/// Same attach pattern for SeguroProagros; only the child's TipoCultura reference is set,
		/// not its TipoDeAdDoSolo reference.
		/// </summary>
		private void attach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = this;
		}

		private void detach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = null;
		}

		/// <summary>
		/// Same attach pattern for TipoSubculturas.
		/// </summary>
		private void attach_TipoSubculturas(TipoSubcultura entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = this;
		}

		private void detach_TipoSubculturas(TipoSubcultura entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = null;
		}

		/// <summary>
		/// Same attach pattern for Propostas; the child's TipoDeAdDoSolo reference is left as it
		/// was.
		/// </summary>
		private void attach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = this;
		}

		private void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = null;
		}

		/// <summary>
		/// Same attach pattern for TecnologiaDoTipoDeCulturas.
		/// </summary>
		private void attach_TecnologiaDoTipoDeCulturas(TecnologiaDoTipoDeCultura entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = this;
		}

		private void detach_TecnologiaDoTipoDeCulturas(TecnologiaDoTipoDeCultura entity)
		{
			this.SendPropertyChanging();
			entity.TipoCultura = null;
		}
		/// <summary>
		/// Has no mapping attribute, so it is computed in memory and not stored; it is true only
		/// when FinalidadeDaCultura is 0: null gives false, 0 gives true, 1 or 2 give false.
		/// </summary>
		public bool Agricola
        {
            get
            {
                // Checking HasValue first keeps the later .Value read from throwing on null.
                if (!FinalidadeDaCultura.HasValue) return false;
                return FinalidadeDaCultura.Value == 0;
            }
        }

        /// <summary>
        /// True only when FinalidadeDaCultura is 1; since one value cannot be both 0 and 1,
        /// Agricola and Pecuaria are never both true, and both are false for null or any other
        /// number.
        /// </summary>
        public bool Pecuaria
        {
            get
            {
                if (!FinalidadeDaCultura.HasValue) return false;
                return FinalidadeDaCultura.Value == 1;
            }
        }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoDeAdDoSolo")]
	public partial class TipoDeAdDoSolo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name change arguments, used the same way as in TipoCultura.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Id;
		private string _Nome;
		/// <summary>
		/// Holds the Proposta rows whose IdTipoDeAdDoSolo points at this row; filled and emptied
		/// through the attach and detach callbacks below.
		/// </summary>
		private EntitySet<Proposta> _Propostas;
		private EntitySet<SeguroProagro> _SeguroProagros;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnNomeChanging(string value);
		partial void OnNomeChanged();
		#endregion

		/// <summary>
		/// Wires both child sets to their callbacks before the OnCreated hook runs.
		/// </summary>
		public TipoDeAdDoSolo()
		{
			this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));
			this._SeguroProagros = new EntitySet<SeguroProagro>(new Action<SeguroProagro>(this.attach_SeguroProagros), new Action<SeguroProagro>(this.detach_SeguroProagros));
			OnCreated();
		}

		/// <summary>
		/// Identity key mapped like TipoCultura.Id: generated by the database and read back on
		/// insert.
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		/// <summary>
		/// Allows up to 255 characters, not the 200 used by the other name columns here; the setter
		/// checks neither length nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nome", DbType="VarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		/// Children are matched by comparing this Id with the child's IdTipoDeAdDoSolo column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeAdDoSolo_Proposta", Storage="_Propostas", ThisKey="Id", OtherKey="IdTipoDeAdDoSolo")]
		public EntitySet<Proposta> Propostas
		{
			get
			{
				return this._Propostas;
			}
			set
			{
				// Refills the existing set instead of replacing the field, so the callbacks wired
				// in the constructor stay attached.
				this._Propostas.Assign(value);
			}
		}

		/// <summary>
		/// Also keyed on IdTipoDeAdDoSolo, so a SeguroProagro row links here and to its TipoCultura
		/// through two separate columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeAdDoSolo_SeguroProagro", Storage="_SeguroProagros", ThisKey="Id", OtherKey="IdTipoDeAdDoSolo")]
		public EntitySet<SeguroProagro> SeguroProagros
		{
			get
			{
				return this._SeguroProagros;
			}
			set
			{
				this._SeguroProagros.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanging only when someone is subscribed, with the shared empty-name
		/// arguments.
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
		/// Attach: announces the change on this object, then sets the child's TipoDeAdDoSolo
		/// reference to this instance.
		/// </summary>
		private void attach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeAdDoSolo = this;
		}

		/// <summary>
		/// Detach: clears the child's TipoDeAdDoSolo reference after the same notification; its
		/// TipoCultura reference is not touched.
		/// </summary>
		private void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeAdDoSolo = null;
		}

		/// <summary>
		/// Same attach pattern for SeguroProagros.
		/// </summary>
		private void attach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeAdDoSolo = this;
		}

		private void detach_SeguroProagros(SeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeAdDoSolo = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TipoDeAnimalDaCedulaDoProdutorRural")]
	public partial class TipoDeAnimalDaCedulaDoProdutorRural : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name change arguments, used the same way as in the other two classes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Id;
		private string _Nome;
		private bool _Ativo;
		private bool _Excluido;
		/// <summary>
		/// Both child sets join on the child's IdTipoDeAnimal column, per the association
		/// attributes below.
		/// </summary>
		private EntitySet<CedulaDoProdutorRural> _CedulaDoProdutorRurals;
		private EntitySet<TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal> _TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnNomeChanging(string value);
		partial void OnNomeChanged();
		partial void OnAtivoChanging(bool value);
		partial void OnAtivoChanged();
		partial void OnExcluidoChanging(bool value);
		partial void OnExcluidoChanged();
		#endregion

		/// <summary>
		/// Wires both child sets before OnCreated, as in the other classes.
		/// </summary>
		public TipoDeAnimalDaCedulaDoProdutorRural()
		{
			this._CedulaDoProdutorRurals = new EntitySet<CedulaDoProdutorRural>(new Action<CedulaDoProdutorRural>(this.attach_CedulaDoProdutorRurals), new Action<CedulaDoProdutorRural>(this.detach_CedulaDoProdutorRurals));
			this._TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals = new EntitySet<TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal>(new Action<TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal>(this.attach_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals), new Action<TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal>(this.detach_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals));
			OnCreated();
		}

		/// <summary>
		/// Database-generated identity key, read back after insert.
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		/// <summary>
		/// VarChar(200) NOT NULL column; the setter does not enforce length or reject null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nome", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		/// Ativo and Excluido are independent bit columns with the usual guarded setter sequence.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ativo", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Excluido", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		/// Uses OtherKey IdTipoDeAnimal, so each CedulaDoProdutorRural row refers back here through
		/// that column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeAnimalDaCedulaDoProdutorRural_CedulaDoProdutorRural", Storage="_CedulaDoProdutorRurals", ThisKey="Id", OtherKey="IdTipoDeAnimal")]
		public EntitySet<CedulaDoProdutorRural> CedulaDoProdutorRurals
		{
			get
			{
				return this._CedulaDoProdutorRurals;
			}
			set
			{
				// Refills the existing set, so references already held to CedulaDoProdutorRurals
				// remain valid.
				this._CedulaDoProdutorRurals.Assign(value);
			}
		}

		/// <summary>
		/// Same IdTipoDeAnimal key, used by the association rows that pair a culture type with this
		/// animal type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeAnimalDaCedulaDoProdutorRural_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal", Storage="_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals", ThisKey="Id", OtherKey="IdTipoDeAnimal")]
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

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanging only when there is a subscriber, with the shared empty-name
		/// arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raises PropertyChanged only when there is a subscriber, with new arguments naming the
		/// changed property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Attach: after the change notification, sets the child's
		/// TipoDeAnimalDaCedulaDoProdutorRural reference to this instance.
		/// </summary>
		private void attach_CedulaDoProdutorRurals(CedulaDoProdutorRural entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeAnimalDaCedulaDoProdutorRural = this;
		}

		/// <summary>
		/// Detach: clears that reference, leaving the CedulaDoProdutorRural with no animal type on
		/// this side.
		/// </summary>
		private void detach_CedulaDoProdutorRurals(CedulaDoProdutorRural entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeAnimalDaCedulaDoProdutorRural = null;
		}

		/// <summary>
		/// Same attach pattern for the association rows, using the same reference property name on
		/// the child.
		/// </summary>
		private void attach_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals(TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeAnimalDaCedulaDoProdutorRural = this;
		}

		/// <summary>
		/// Clears the association row's reference when it leaves the set.
		/// </summary>
		private void detach_TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimals(TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal entity)
		{
			this.SendPropertyChanging();
			entity.TipoDeAnimalDaCedulaDoProdutorRural = null;
		}
	}
}
#pragma warning restore 1591
