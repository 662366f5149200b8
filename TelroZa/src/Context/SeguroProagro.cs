/*
 * Maps one row of the dbo.SeguroProagro table as a LINQ to SQL entity. Every column uses
 * UpdateCheck.Never. Each column property raises PropertyChanging before it writes and
 * PropertyChanged after, which lets a DataContext track edits. Foreign-key id setters refuse
 * changes once their related entity reference is loaded or assigned. The association setters keep
 * both sides of each relationship linked and copy the related key into the id field. IdProposta is
 * at once the primary key, the foreign key to Proposta and the key that the three child
 * collections and SeguroProagroAcionado join on, so changing it or the Proposta moves the whole
 * group.
 */
namespace TelroZa.Context {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Both notification interfaces are implemented so that change tracking can rely on the events
	/// instead of comparing snapshots of every property.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SeguroProagro")]
	public class SeguroProagro : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name is passed for every
		/// PropertyChanging raise, so PropertyChanging listeners cannot tell from the arguments
		/// which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// This backs the primary key. Proposta keeps it equal to its own Id, and the child sets
		/// and SeguroProagroAcionado match their IdSeguroProagro against it.
		/// </summary>
		private int _IdProposta;
		
		private int _IdUsuarioSolicitante;
		
		private int _IdTipoDeCultura;
		
		private int _IdEventoProagro;
		
		private int _IdTipoDeSolo;
		
		private int _IdTipoDeCultivar;
		
		private int _Versao;
		
		private System.DateTime _DataDeCriacao;
		
		/// <summary>
		/// This is nullable because the mapped column allows NULL, unlike the other DateTime
		/// columns here, which are NOT NULL.
		/// </summary>
		private System.Nullable<System.DateTime> _DataDeFinalizacao;
		
		private int _Status;
		
		private System.DateTime _DataInicialDoEvento;
		
		private System.DateTime _DataFinalDoEvento;
		
		private System.DateTime _DataInicialDoPlantio;
		
		private System.DateTime _DataFinalDoPlantio;
		
		private System.DateTime _DataInicialDaColheita;
		
		private System.DateTime _DataFinalDaColheita;
		
		private System.DateTime _DataDoUltimoStatus;
		
		/// <summary>
		/// This foreign key points at Colaborador.IdUsuario rather than at an Id column, and it is
		/// nullable, so a row may have no related Colaborador.
		/// </summary>
		private System.Nullable<int> _IdColaboradorQueImprimiuACop;
		
		private System.Nullable<System.DateTime> _DataDaImpressaoDaCop;
		
		private System.Nullable<int> _IdTipoDeAdDoSolo;
		
		/// <summary>
		/// These are child rows whose IdSeguroProagro equals this row's IdProposta. They are
		/// created in the constructor so that adding to or removing from them runs the attach and
		/// detach callbacks below.
		/// </summary>
		private EntitySet<AnexoDoSeguroProagro> _AnexoDoSeguroProagros;
		
		private EntitySet<HistoricoDoSeguroProagro> _HistoricoDoSeguroProagros;
		
		private EntitySet<ParecerDoSeguroProagro> _ParecerDoSeguroProagros;
		
		/// <summary>
		/// The EntityRef fields hold single related entities. While a reference is neither loaded
		/// nor assigned, the matching id setter may still change the key freely.
		/// </summary>
		private EntityRef<SeguroProagroAcionado> _SeguroProagroAcionado;
		
		private EntityRef<EventoProagro> _EventoProagro;
		
		private EntityRef<Proposta> _Proposta;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<TipoCultura> _TipoCultura;
		
		private EntityRef<TipoDeAdDoSolo> _TipoDeAdDoSolo;
		
		private EntityRef<TipoDeCultivar> _TipoDeCultivar;
		
		private EntityRef<TipoDeSolo> _TipoDeSolo;
		
		private EntityRef<Usuario> _Usuario;
		
		public SeguroProagro()
		{
			// The attach and detach callbacks passed here are what set or clear each child's
			// SeguroProagro back-reference when the collection changes.
			this._AnexoDoSeguroProagros = new EntitySet<AnexoDoSeguroProagro>(new Action<AnexoDoSeguroProagro>(this.attach_AnexoDoSeguroProagros), new Action<AnexoDoSeguroProagro>(this.detach_AnexoDoSeguroProagros));
			this._HistoricoDoSeguroProagros = new EntitySet<HistoricoDoSeguroProagro>(new Action<HistoricoDoSeguroProagro>(this.attach_HistoricoDoSeguroProagros), new Action<HistoricoDoSeguroProagro>(this.detach_HistoricoDoSeguroProagros));
			this._ParecerDoSeguroProagros = new EntitySet<ParecerDoSeguroProagro>(new Action<ParecerDoSeguroProagro>(this.attach_ParecerDoSeguroProagros), new Action<ParecerDoSeguroProagro>(this.detach_ParecerDoSeguroProagros));
			// The default EntityRef starts with HasLoadedOrAssignedValue false, which is the state
			// in which the id setters allow direct key changes.
			this._SeguroProagroAcionado = default(EntityRef<SeguroProagroAcionado>);
			this._EventoProagro = default(EntityRef<EventoProagro>);
			this._Proposta = default(EntityRef<Proposta>);
			this._Colaborador = default(EntityRef<Colaborador>);
			this._TipoCultura = default(EntityRef<TipoCultura>);
			this._TipoDeAdDoSolo = default(EntityRef<TipoDeAdDoSolo>);
			this._TipoDeCultivar = default(EntityRef<TipoDeCultivar>);
			this._TipoDeSolo = default(EntityRef<TipoDeSolo>);
			this._Usuario = default(EntityRef<Usuario>);
		}
		
		/// <summary>
		/// IdProposta is the primary key and also serves as the foreign key to Proposta through the
		/// Proposta association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProposta", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				// Writing the same value again raises no events, so it does not mark the entity as
				// changed.
				if ((this._IdProposta != value))
				{
					// Once Proposta has been loaded or set, the key must be changed through the
					// Proposta property, which copies value.Id. A direct write would leave the key
					// and the reference pointing at different rows, so it throws instead.
					if (this._Proposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// PropertyChanging is raised before the field is overwritten so that a tracker
					// can still read the old state.
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
				}
			}
		}
		
		/// <summary>
		/// This is the foreign key to Usuario.Id. It is guarded by the Usuario reference the same
		/// way IdProposta is guarded by Proposta.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUsuarioSolicitante", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdUsuarioSolicitante
		{
			get
			{
				return this._IdUsuarioSolicitante;
			}
			set
			{
				if ((this._IdUsuarioSolicitante != value))
				{
					if (this._Usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUsuarioSolicitante = value;
					this.SendPropertyChanged("IdUsuarioSolicitante");
				}
			}
		}
		
		/// <summary>
		/// This key is guarded by the TipoCultura reference. Its setter throws if that reference is
		/// already loaded or assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTipoDeCultura", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdTipoDeCultura
		{
			get
			{
				return this._IdTipoDeCultura;
			}
			set
			{
				if ((this._IdTipoDeCultura != value))
				{
					if (this._TipoCultura.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoDeCultura = value;
					this.SendPropertyChanged("IdTipoDeCultura");
				}
			}
		}
		
		/// <summary>
		/// Once an EventoProagro has been assigned, this value is written only by the EventoProagro
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEventoProagro", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdEventoProagro
		{
			get
			{
				return this._IdEventoProagro;
			}
			set
			{
				if ((this._IdEventoProagro != value))
				{
					if (this._EventoProagro.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEventoProagro = value;
					this.SendPropertyChanged("IdEventoProagro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTipoDeSolo", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdTipoDeSolo
		{
			get
			{
				return this._IdTipoDeSolo;
			}
			set
			{
				if ((this._IdTipoDeSolo != value))
				{
					if (this._TipoDeSolo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoDeSolo = value;
					this.SendPropertyChanged("IdTipoDeSolo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTipoDeCultivar", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdTipoDeCultivar
		{
			get
			{
				return this._IdTipoDeCultivar;
			}
			set
			{
				if ((this._IdTipoDeCultivar != value))
				{
					if (this._TipoDeCultivar.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoDeCultivar = value;
					this.SendPropertyChanged("IdTipoDeCultivar");
				}
			}
		}
		
		/// <summary>
		/// This is an ordinary integer column. It is not marked IsVersion and has no foreign-key
		/// guard, so it changes only when code assigns it.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDeCriacao", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataDeCriacao
		{
			get
			{
				return this._DataDeCriacao;
			}
			set
			{
				if ((this._DataDeCriacao != value))
				{
					this.SendPropertyChanging();
					this._DataDeCriacao = value;
					this.SendPropertyChanged("DataDeCriacao");
				}
			}
		}
		
		/// <summary>
		/// The != test uses lifted nullable comparison: null versus null counts as equal and raises
		/// no events, while null versus any date counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDeFinalizacao", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataDeFinalizacao
		{
			get
			{
				return this._DataDeFinalizacao;
			}
			set
			{
				if ((this._DataDeFinalizacao != value))
				{
					this.SendPropertyChanging();
					this._DataDeFinalizacao = value;
					this.SendPropertyChanged("DataDeFinalizacao");
				}
			}
		}
		
		/// <summary>
		/// The setter accepts any int without checking its range. It does not touch
		/// DataDoUltimoStatus, so callers that change Status must set that date themselves.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		/// <summary>
		/// The column type is SQL Date, so only the date part is stored. A time of day set here is
		/// not kept after a round trip to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataInicialDoEvento", DbType="Date NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataInicialDoEvento
		{
			get
			{
				return this._DataInicialDoEvento;
			}
			set
			{
				if ((this._DataInicialDoEvento != value))
				{
					this.SendPropertyChanging();
					this._DataInicialDoEvento = value;
					this.SendPropertyChanged("DataInicialDoEvento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataFinalDoEvento", DbType="Date NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataFinalDoEvento
		{
			get
			{
				return this._DataFinalDoEvento;
			}
			set
			{
				if ((this._DataFinalDoEvento != value))
				{
					this.SendPropertyChanging();
					this._DataFinalDoEvento = value;
					this.SendPropertyChanged("DataFinalDoEvento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataInicialDoPlantio", DbType="Date NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataInicialDoPlantio
		{
			get
			{
				return this._DataInicialDoPlantio;
			}
			set
			{
				if ((this._DataInicialDoPlantio != value))
				{
					this.SendPropertyChanging();
					this._DataInicialDoPlantio = value;
					this.SendPropertyChanged("DataInicialDoPlantio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataFinalDoPlantio", DbType="Date NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataFinalDoPlantio
		{
			get
			{
				return this._DataFinalDoPlantio;
			}
			set
			{
				if ((this._DataFinalDoPlantio != value))
				{
					this.SendPropertyChanging();
					this._DataFinalDoPlantio = value;
					this.SendPropertyChanged("DataFinalDoPlantio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataInicialDaColheita", DbType="Date NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataInicialDaColheita
		{
			get
			{
				return this._DataInicialDaColheita;
			}
			set
			{
				if ((this._DataInicialDaColheita != value))
				{
					this.SendPropertyChanging();
					this._DataInicialDaColheita = value;
					this.SendPropertyChanged("DataInicialDaColheita");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataFinalDaColheita", DbType="Date NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataFinalDaColheita
		{
			get
			{
				return this._DataFinalDaColheita;
			}
			set
			{
				if ((this._DataFinalDaColheita != value))
				{
					this.SendPropertyChanging();
					this._DataFinalDaColheita = value;
					this.SendPropertyChanged("DataFinalDaColheita");
				}
			}
		}
		
		/// <summary>
		/// This uses a DateTime column, so unlike the event, planting and harvest dates it keeps
		/// the time of day.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDoUltimoStatus", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataDoUltimoStatus
		{
			get
			{
				return this._DataDoUltimoStatus;
			}
			set
			{
				if ((this._DataDoUltimoStatus != value))
				{
					this.SendPropertyChanging();
					this._DataDoUltimoStatus = value;
					this.SendPropertyChanged("DataDoUltimoStatus");
				}
			}
		}
		
		/// <summary>
		/// This setter throws once the Colaborador reference is loaded or assigned. Afterwards,
		/// only the Colaborador setter writes this field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorQueImprimiuACop", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdColaboradorQueImprimiuACop
		{
			get
			{
				return this._IdColaboradorQueImprimiuACop;
			}
			set
			{
				if ((this._IdColaboradorQueImprimiuACop != value))
				{
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorQueImprimiuACop = value;
					this.SendPropertyChanged("IdColaboradorQueImprimiuACop");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDaImpressaoDaCop", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataDaImpressaoDaCop
		{
			get
			{
				return this._DataDaImpressaoDaCop;
			}
			set
			{
				if ((this._DataDaImpressaoDaCop != value))
				{
					this.SendPropertyChanging();
					this._DataDaImpressaoDaCop = value;
					this.SendPropertyChanged("DataDaImpressaoDaCop");
				}
			}
		}
		
		/// <summary>
		/// This is a nullable foreign key to TipoDeAdDoSolo.Id. It is guarded by the TipoDeAdDoSolo
		/// reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTipoDeAdDoSolo", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdTipoDeAdDoSolo
		{
			get
			{
				return this._IdTipoDeAdDoSolo;
			}
			set
			{
				if ((this._IdTipoDeAdDoSolo != value))
				{
					if (this._TipoDeAdDoSolo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTipoDeAdDoSolo = value;
					this.SendPropertyChanged("IdTipoDeAdDoSolo");
				}
			}
		}
		
		/// <summary>
		/// This is a one-to-many link: every AnexoDoSeguroProagro whose IdSeguroProagro equals
		/// IdProposta belongs to this set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SeguroProagro_AnexoDoSeguroProagro", Storage="_AnexoDoSeguroProagros", ThisKey="IdProposta", OtherKey="IdSeguroProagro")]
		public EntitySet<AnexoDoSeguroProagro> AnexoDoSeguroProagros
		{
			get
			{
				return this._AnexoDoSeguroProagros;
			}
			set
			{
				// Assign keeps the existing EntitySet instance, so the attach and detach callbacks
				// wired in the constructor stay in effect.
				this._AnexoDoSeguroProagros.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SeguroProagro_HistoricoDoSeguroProagro", Storage="_HistoricoDoSeguroProagros", ThisKey="IdProposta", OtherKey="IdSeguroProagro")]
		public EntitySet<HistoricoDoSeguroProagro> HistoricoDoSeguroProagros
		{
			get
			{
				return this._HistoricoDoSeguroProagros;
			}
			set
			{
				this._HistoricoDoSeguroProagros.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SeguroProagro_ParecerDoSeguroProagro", Storage="_ParecerDoSeguroProagros", ThisKey="IdProposta", OtherKey="IdSeguroProagro")]
		public EntitySet<ParecerDoSeguroProagro> ParecerDoSeguroProagros
		{
			get
			{
				return this._ParecerDoSeguroProagros;
			}
			set
			{
				this._ParecerDoSeguroProagros.Assign(value);
			}
		}
		
		/// <summary>
		/// This is a one-to-one link in which the other entity holds the key (IsForeignKey=false),
		/// so unlike the foreign-key associations below, no id is copied into this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SeguroProagro_SeguroProagroAcionado", Storage="_SeguroProagroAcionado", ThisKey="IdProposta", OtherKey="IdSeguroProagro", IsUnique=true, IsForeignKey=false)]
		public SeguroProagroAcionado SeguroProagroAcionado
		{
			get
			{
				return this._SeguroProagroAcionado.Entity;
			}
			set
			{
				SeguroProagroAcionado previousValue = this._SeguroProagroAcionado.Entity;
				// The second condition lets the body run even when the value is unchanged,
				// provided nothing has been loaded yet. For example, assigning null to an
				// untouched reference still marks it as assigned.
				if (((previousValue != value) 
							|| (this._SeguroProagroAcionado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is emptied before the old partner is updated, so by the time
						// the partner's own setter runs, this reference no longer points at it.
						this._SeguroProagroAcionado.Entity = null;
						previousValue.SeguroProagro = null;
					}
					this._SeguroProagroAcionado.Entity = value;
					if ((value != null))
					{
						// The new partner's back-reference is set here so that both sides point at
						// each other without the caller setting either one.
						value.SeguroProagro = this;
					}
					this.SendPropertyChanged("SeguroProagroAcionado");
				}
			}
		}
		
		/// <summary>
		/// This is a many-to-one link from IdEventoProagro to EventoProagro.Id. The setter keeps
		/// the partner's SeguroProagros collection in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventoProagro_SeguroProagro", Storage="_EventoProagro", ThisKey="IdEventoProagro", OtherKey="Id", IsForeignKey=true)]
		public EventoProagro EventoProagro
		{
			get
			{
				return this._EventoProagro.Entity;
			}
			set
			{
				EventoProagro previousValue = this._EventoProagro.Entity;
				if (((previousValue != value) 
							|| (this._EventoProagro.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EventoProagro.Entity = null;
						// This row is removed from the old event's collection so that it does not
						// stay listed under two events.
						previousValue.SeguroProagros.Remove(this);
					}
					this._EventoProagro.Entity = value;
					if ((value != null))
					{
						value.SeguroProagros.Add(this);
						// The key field is written directly because the IdEventoProagro setter
						// would now throw, since the reference has just been assigned.
						this._IdEventoProagro = value.Id;
					}
					else
					{
						// Clearing the reference sets the key to 0. The column is NOT NULL, so a
						// saved row would hold 0 rather than NULL.
						this._IdEventoProagro = default(int);
					}
					this.SendPropertyChanged("EventoProagro");
				}
			}
		}
		
		/// <summary>
		/// This is a one-to-one link in which this row holds the key. The partner exposes a single
		/// SeguroProagro property rather than a collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_SeguroProagro", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Proposta.Entity = null;
						previousValue.SeguroProagro = null;
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.SeguroProagro = this;
						// The primary key takes the Proposta's Id. For example, assigning a
						// Proposta with Id 42 makes IdProposta 42, which also changes which
						// children and SeguroProagroAcionado belong to this row.
						this._IdProposta = value.Id;
					}
					else
					{
						// With a null Proposta the primary key falls back to 0.
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		/// <summary>
		/// The join is on Colaborador.IdUsuario, so the value copied into
		/// IdColaboradorQueImprimiuACop is value.IdUsuario, not an Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_SeguroProagro", Storage="_Colaborador", ThisKey="IdColaboradorQueImprimiuACop", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.SeguroProagros.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.SeguroProagros.Add(this);
						this._IdColaboradorQueImprimiuACop = value.IdUsuario;
					}
					else
					{
						// Clearing the reference leaves the nullable key null instead of 0, unlike
						// the non-nullable keys in the other setters.
						this._IdColaboradorQueImprimiuACop = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		/// <summary>
		/// The link goes from IdTipoDeCultura to TipoCultura.Id. As elsewhere, the old and new
		/// TipoCultura collections are updated and the key is copied.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoCultura_SeguroProagro", Storage="_TipoCultura", ThisKey="IdTipoDeCultura", OtherKey="Id", IsForeignKey=true)]
		public TipoCultura TipoCultura
		{
			get
			{
				return this._TipoCultura.Entity;
			}
			set
			{
				TipoCultura previousValue = this._TipoCultura.Entity;
				if (((previousValue != value) 
							|| (this._TipoCultura.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoCultura.Entity = null;
						previousValue.SeguroProagros.Remove(this);
					}
					this._TipoCultura.Entity = value;
					if ((value != null))
					{
						value.SeguroProagros.Add(this);
						this._IdTipoDeCultura = value.Id;
					}
					else
					{
						this._IdTipoDeCultura = default(int);
					}
					this.SendPropertyChanged("TipoCultura");
				}
			}
		}
		
		/// <summary>
		/// The key is nullable, so clearing this reference writes null to IdTipoDeAdDoSolo.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeAdDoSolo_SeguroProagro", Storage="_TipoDeAdDoSolo", ThisKey="IdTipoDeAdDoSolo", OtherKey="Id", IsForeignKey=true)]
		public TipoDeAdDoSolo TipoDeAdDoSolo
		{
			get
			{
				return this._TipoDeAdDoSolo.Entity;
			}
			set
			{
				TipoDeAdDoSolo previousValue = this._TipoDeAdDoSolo.Entity;
				if (((previousValue != value) 
							|| (this._TipoDeAdDoSolo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoDeAdDoSolo.Entity = null;
						previousValue.SeguroProagros.Remove(this);
					}
					this._TipoDeAdDoSolo.Entity = value;
					if ((value != null))
					{
						value.SeguroProagros.Add(this);
						this._IdTipoDeAdDoSolo = value.Id;
					}
					else
					{
						this._IdTipoDeAdDoSolo = default(Nullable<int>);
					}
					this.SendPropertyChanged("TipoDeAdDoSolo");
				}
			}
		}
		
		/// <summary>
		/// The link goes from IdTipoDeCultivar to TipoDeCultivar.Id. Clearing it writes 0 to the
		/// NOT NULL key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeCultivar_SeguroProagro", Storage="_TipoDeCultivar", ThisKey="IdTipoDeCultivar", OtherKey="Id", IsForeignKey=true)]
		public TipoDeCultivar TipoDeCultivar
		{
			get
			{
				return this._TipoDeCultivar.Entity;
			}
			set
			{
				TipoDeCultivar previousValue = this._TipoDeCultivar.Entity;
				if (((previousValue != value) 
							|| (this._TipoDeCultivar.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoDeCultivar.Entity = null;
						previousValue.SeguroProagros.Remove(this);
					}
					this._TipoDeCultivar.Entity = value;
					if ((value != null))
					{
						value.SeguroProagros.Add(this);
						this._IdTipoDeCultivar = value.Id;
					}
					else
					{
						this._IdTipoDeCultivar = default(int);
					}
					this.SendPropertyChanged("TipoDeCultivar");
				}
			}
		}
		
		/// <summary>
		/// The link goes from IdTipoDeSolo to TipoDeSolo.Id. It follows the same unlink, link and
		/// key-copy order as the other foreign-key setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoDeSolo_SeguroProagro", Storage="_TipoDeSolo", ThisKey="IdTipoDeSolo", OtherKey="Id", IsForeignKey=true)]
		public TipoDeSolo TipoDeSolo
		{
			get
			{
				return this._TipoDeSolo.Entity;
			}
			set
			{
				TipoDeSolo previousValue = this._TipoDeSolo.Entity;
				if (((previousValue != value) 
							|| (this._TipoDeSolo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TipoDeSolo.Entity = null;
						previousValue.SeguroProagros.Remove(this);
					}
					this._TipoDeSolo.Entity = value;
					if ((value != null))
					{
						value.SeguroProagros.Add(this);
						this._IdTipoDeSolo = value.Id;
					}
					else
					{
						this._IdTipoDeSolo = default(int);
					}
					this.SendPropertyChanged("TipoDeSolo");
				}
			}
		}
		
		/// <summary>
		/// The link goes from IdUsuarioSolicitante to Usuario.Id, so this is the requesting user
		/// rather than the Colaborador who printed the document.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_SeguroProagro", Storage="_Usuario", ThisKey="IdUsuarioSolicitante", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.SeguroProagros.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.SeguroProagros.Add(this);
						this._IdUsuarioSolicitante = value.Id;
					}
					else
					{
						this._IdUsuarioSolicitante = default(int);
					}
					this.SendPropertyChanged("Usuario");
				}
			}
		}
		
		/// <summary>
		/// This event is raised with the shared empty-name arguments before every write, including
		/// writes to the association properties and to the child collections.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// This event is raised with the changed property's name after each write.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// When no handler is attached, the method does nothing, so setters cost only the null
		/// check when nothing is tracking the entity.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Association setters pass the association's name, such as EventoProagro, even though they
		/// also rewrite the id field, so no separate event is raised for IdEventoProagro.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// This callback runs when an item is added to AnexoDoSeguroProagros. It raises
		/// PropertyChanging on this row and points the child back at it.
		/// </summary>
		private void attach_AnexoDoSeguroProagros(AnexoDoSeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.SeguroProagro = this;
		}
		
		/// <summary>
		/// This callback runs when an item is removed from the set, and it clears the child's
		/// back-reference to this row.
		/// </summary>
		private void detach_AnexoDoSeguroProagros(AnexoDoSeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.SeguroProagro = null;
		}
		
		/// <summary>
		/// This callback mirrors the attachment callback for the history collection: it raises
		/// PropertyChanging and then sets the child's SeguroProagro.
		/// </summary>
		private void attach_HistoricoDoSeguroProagros(HistoricoDoSeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.SeguroProagro = this;
		}
		
		/// <summary>
		/// This callback runs when a history item is removed from the set, and it clears that
		/// item's back-reference.
		/// </summary>
		private void detach_HistoricoDoSeguroProagros(HistoricoDoSeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.SeguroProagro = null;
		}
		
		/// <summary>
		/// This callback is the attach step for ParecerDoSeguroProagros and works like the other
		/// two attach callbacks.
		/// </summary>
		private void attach_ParecerDoSeguroProagros(ParecerDoSeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.SeguroProagro = this;
		}
		
		/// <summary>
		/// This callback is the detach step for ParecerDoSeguroProagros. It sets the removed item's
		/// SeguroProagro to null.
		/// </summary>
		private void detach_ParecerDoSeguroProagros(ParecerDoSeguroProagro entity)
		{
			this.SendPropertyChanging();
			entity.SeguroProagro = null;
		}
	}
}
#pragma warning restore 1591
