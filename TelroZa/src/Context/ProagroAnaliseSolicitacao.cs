/*
 * Maps one row of dbo.ProagroAnaliseSolicitacao for LINQ to SQL. The row is keyed by the same id
 * as its ProagroSolicitacao, points to a Cidade, a Colaborador, an EmpresaDePericia and an
 * EventoProagro, and owns a set of ProagroComplementoGerenteTecnico rows. Each foreign key pairs a
 * raw id property with a navigation property. The raw setter refuses changes once the navigation
 * is set, and the navigation setter rewrites both the raw id and the parent's collection. Every
 * write raises PropertyChanging before and PropertyChanged after, and
 * ProagroAnaliseSolicitacaoMetadata supplies display labels for three ids through MetadataType.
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
	using System.ComponentModel.DataAnnotations;
	using System;

	[MetadataType(typeof(ProagroAnaliseSolicitacaoMetadata))]
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroAnaliseSolicitacao")]
	public partial class ProagroAnaliseSolicitacao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args for every PropertyChanging notice: listeners are told a change is
		/// coming, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdColaborador;
		
		private int _IdEventoProagro;
		
		private int _IdCidade;
		
		private System.DateTime _DataCriacao;
		
		private string _Parecer;
		
		private System.Nullable<System.DateTime> _DataEnvio;
		
		private int _IdEmpresaDePericia;
		
		private int _IdSolicitacao;
		
		/// <summary>
		/// Holds the children whose IdAnaliseSolicitacao equals this row's IdSolicitacao. The
		/// constructor wires callbacks that link each added child back here.
		/// </summary>
		private EntitySet<ProagroComplementoGerenteTecnico> _ProagroComplementoGerenteTecnicos;
		
		/// <summary>
		/// Each EntityRef below stays default until an entity is loaded or assigned. From then on,
		/// HasLoadedOrAssignedValue blocks direct changes to the matching raw id.
		/// </summary>
		private EntityRef<Cidade> _Cidade;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<EmpresaDePericia> _EmpresaDePericia;
		
		private EntityRef<EventoProagro> _EventoProagro;
		
		private EntityRef<ProagroSolicitacao> _ProagroSolicitacao;

		public ProagroAnaliseSolicitacao()
		{
			this._ProagroComplementoGerenteTecnicos = new EntitySet<ProagroComplementoGerenteTecnico>(new Action<ProagroComplementoGerenteTecnico>(this.attach_ProagroComplementoGerenteTecnicos), new Action<ProagroComplementoGerenteTecnico>(this.detach_ProagroComplementoGerenteTecnicos));
			this._Cidade = default(EntityRef<Cidade>);
			this._Colaborador = default(EntityRef<Colaborador>);
			this._EmpresaDePericia = default(EntityRef<EmpresaDePericia>);
			this._EventoProagro = default(EntityRef<EventoProagro>);
			this._ProagroSolicitacao = default(EntityRef<ProagroSolicitacao>);
			// Called last, after every set and reference has been initialized, so an
			// implementation can already use them.
			OnCreated();
		}
		
		/// <summary>
		/// UpdateCheck.Never, used here and on every other column, keeps the value out of the
		/// optimistic-concurrency check on UPDATE and DELETE.
		/// </summary>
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
					// Once Colaborador has been loaded or assigned, changing the id directly
					// throws; change the Colaborador property instead so the id and the entity
					// stay in step. Assigning the current id does nothing and never reaches this
					// check.
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The order matters. The hook sees the old value still stored,
					// PropertyChanging lets a tracker copy the original before the write, and
					// PropertyChanged and the Changed hook follow the write.
					this.OnIdColaboradorChanging(value);
					this.SendPropertyChanging();
					this._IdColaborador = value;
					this.SendPropertyChanged("IdColaborador");
					this.OnIdColaboradorChanged();
				}
			}
		}
		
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
					this.OnIdEventoProagroChanging(value);
					this.SendPropertyChanging();
					this._IdEventoProagro = value;
					this.SendPropertyChanged("IdEventoProagro");
					this.OnIdEventoProagroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCidade", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdCidade
		{
			get
			{
				return this._IdCidade;
			}
			set
			{
				if ((this._IdCidade != value))
				{
					if (this._Cidade.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCidadeChanging(value);
					this.SendPropertyChanging();
					this._IdCidade = value;
					this.SendPropertyChanged("IdCidade");
					this.OnIdCidadeChanged();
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
					this.OnDataCriacaoChanging(value);
					this.SendPropertyChanging();
					this._DataCriacao = value;
					this.SendPropertyChanged("DataCriacao");
					this.OnDataCriacaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Parecer", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Parecer
		{
			get
			{
				return this._Parecer;
			}
			set
			{
				// Strings are compared by value, so setting equal text raises nothing, while null
				// and an empty string count as different values.
				if ((this._Parecer != value))
				{
					this.OnParecerChanging(value);
					this.SendPropertyChanging();
					this._Parecer = value;
					this.SendPropertyChanged("Parecer");
					this.OnParecerChanged();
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
				// Nullable column: the lifted != treats two nulls as equal, so clearing a date
				// that is already null raises no events.
				if ((this._DataEnvio != value))
				{
					this.OnDataEnvioChanging(value);
					this.SendPropertyChanging();
					this._DataEnvio = value;
					this.SendPropertyChanged("DataEnvio");
					this.OnDataEnvioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEmpresaDePericia", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdEmpresaDePericia
		{
			get
			{
				return this._IdEmpresaDePericia;
			}
			set
			{
				if ((this._IdEmpresaDePericia != value))
				{
					if (this._EmpresaDePericia.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEmpresaDePericiaChanging(value);
					this.SendPropertyChanging();
					this._IdEmpresaDePericia = value;
					this.SendPropertyChanged("IdEmpresaDePericia");
					this.OnIdEmpresaDePericiaChanged();
				}
			}
		}
		
		/// <summary>
		/// This primary key is also the foreign key to ProagroSolicitacao.Id. The two rows share
		/// one id, and each solicitation can have at most one row here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSolicitacao", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdSolicitacao
		{
			get
			{
				return this._IdSolicitacao;
			}
			set
			{
				if ((this._IdSolicitacao != value))
				{
					if (this._ProagroSolicitacao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSolicitacaoChanging(value);
					this.SendPropertyChanging();
					this._IdSolicitacao = value;
					this.SendPropertyChanged("IdSolicitacao");
					this.OnIdSolicitacaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroAnaliseSolicitacao_ProagroComplementoGerenteTecnico", Storage="_ProagroComplementoGerenteTecnicos", ThisKey="IdSolicitacao", OtherKey="IdAnaliseSolicitacao")]
		public EntitySet<ProagroComplementoGerenteTecnico> ProagroComplementoGerenteTecnicos
		{
			get
			{
				return this._ProagroComplementoGerenteTecnicos;
			}
			set
			{
				// Assign replaces the contents of the set but keeps the same EntitySet instance,
				// so the constructor's attach and detach callbacks stay wired.
				this._ProagroComplementoGerenteTecnicos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_ProagroAnaliseSolicitacao", Storage="_Cidade", ThisKey="IdCidade", OtherKey="Id", IsForeignKey=true)]
		public TelroZa.Context.Cidade Cidade
		{
			get
			{
				return this._Cidade.Entity;
			}
			set
			{
				TelroZa.Context.Cidade previousValue = this._Cidade.Entity;
				// Runs when the city differs, or when nothing has been loaded yet. Even assigning
				// null to an unloaded reference therefore marks it as assigned and zeroes
				// IdCidade.
				if (((previousValue != value) 
							|| (this._Cidade.HasLoadedOrAssignedValue == false)))
				{
					this.OnCidadeChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old city's collection is touched. If
						// that removal calls back into this setter, it sees no previous value and
						// does not unlink again.
						this._Cidade.Entity = null;
						previousValue.ProagroAnaliseSolicitacaos.Remove(this);
					}
					this._Cidade.Entity = value;
					if ((value != null))
					{
						// The new city's collection gains this row, and the id is written straight
						// to the field, bypassing the IdCidade guard that would now throw. A city
						// with Id 7 sets IdCidade to 7; null resets it to 0.
						value.ProagroAnaliseSolicitacaos.Add(this);
						this._IdCidade = value.Id;
					}
					else
					{
						this._IdCidade = default(int);
					}
					this.SendPropertyChanged("Cidade");
					this.OnCidadeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroAnaliseSolicitacao", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
		public TelroZa.Context.Colaborador Colaborador
		{
			get
			{
				return this._Colaborador.Entity;
			}
			set
			{
				TelroZa.Context.Colaborador previousValue = this._Colaborador.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador.HasLoadedOrAssignedValue == false)))
				{
					this.OnColaboradorChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador.Entity = null;
						previousValue.ProagroAnaliseSolicitacaos.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.ProagroAnaliseSolicitacaos.Add(this);
						// Colaborador is matched on IdUsuario, not Id, so a collaborator whose
						// IdUsuario is 15 sets IdColaborador to 15.
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						this._IdColaborador = default(int);
					}
					this.SendPropertyChanged("Colaborador");
					this.OnColaboradorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmpresaDePericia_ProagroAnaliseSolicitacao", Storage="_EmpresaDePericia", ThisKey="IdEmpresaDePericia", OtherKey="Id", IsForeignKey=true)]
		public TelroZa.Context.EmpresaDePericia EmpresaDePericia
		{
			get
			{
				return this._EmpresaDePericia.Entity;
			}
			set
			{
				TelroZa.Context.EmpresaDePericia previousValue = this._EmpresaDePericia.Entity;
				// Same pattern as Cidade, keeping EmpresaDePericia's ProagroAnaliseSolicitacaos
				// collection and IdEmpresaDePericia in step.
				if (((previousValue != value) 
							|| (this._EmpresaDePericia.HasLoadedOrAssignedValue == false)))
				{
					this.OnEmpresaDePericiaChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EmpresaDePericia.Entity = null;
						previousValue.ProagroAnaliseSolicitacaos.Remove(this);
					}
					this._EmpresaDePericia.Entity = value;
					if ((value != null))
					{
						value.ProagroAnaliseSolicitacaos.Add(this);
						this._IdEmpresaDePericia = value.Id;
					}
					else
					{
						this._IdEmpresaDePericia = default(int);
					}
					this.SendPropertyChanged("EmpresaDePericia");
					this.OnEmpresaDePericiaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EventoProagro_ProagroAnaliseSolicitacao", Storage="_EventoProagro", ThisKey="IdEventoProagro", OtherKey="Id", IsForeignKey=true)]
		public TelroZa.Context.EventoProagro EventoProagro
		{
			get
			{
				return this._EventoProagro.Entity;
			}
			set
			{
				TelroZa.Context.EventoProagro previousValue = this._EventoProagro.Entity;
				// Same pattern for EventoProagro and IdEventoProagro.
				if (((previousValue != value) 
							|| (this._EventoProagro.HasLoadedOrAssignedValue == false)))
				{
					this.OnEventoProagroChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EventoProagro.Entity = null;
						previousValue.ProagroAnaliseSolicitacaos.Remove(this);
					}
					this._EventoProagro.Entity = value;
					if ((value != null))
					{
						value.ProagroAnaliseSolicitacaos.Add(this);
						this._IdEventoProagro = value.Id;
					}
					else
					{
						this._IdEventoProagro = default(int);
					}
					this.SendPropertyChanged("EventoProagro");
					this.OnEventoProagroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroSolicitacao_ProagroAnaliseSolicitacao", Storage="_ProagroSolicitacao", ThisKey="IdSolicitacao", OtherKey="Id", IsForeignKey=true)]
		public TelroZa.Context.ProagroSolicitacao ProagroSolicitacao
		{
			get
			{
				return this._ProagroSolicitacao.Entity;
			}
			set
			{
				TelroZa.Context.ProagroSolicitacao previousValue = this._ProagroSolicitacao.Entity;
				if (((previousValue != value) 
							|| (this._ProagroSolicitacao.HasLoadedOrAssignedValue == false)))
				{
					this.OnProagroSolicitacaoChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroSolicitacao.Entity = null;
						// One-to-one link: the old solicitation's single back-reference is
						// cleared, where the other setters remove from a collection.
						previousValue.ProagroAnaliseSolicitacao = null;
					}
					this._ProagroSolicitacao.Entity = value;
					if ((value != null))
					{
						value.ProagroAnaliseSolicitacao = this;
						// Writing the solicitation's Id here changes this row's primary key. A
						// solicitation with Id 31 gives IdSolicitacao 31, and null gives 0.
						this._IdSolicitacao = value.Id;
					}
					else
					{
						this._IdSolicitacao = default(int);
					}
					this.SendPropertyChanged("ProagroSolicitacao");
					this.OnProagroSolicitacaoChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is subscribed.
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
		/// Runs when a ProagroComplementoGerenteTecnico is added to the set. The changing event is
		/// raised on this row, then the child's reference is pointed here.
		/// </summary>
		private void attach_ProagroComplementoGerenteTecnicos(ProagroComplementoGerenteTecnico entity)
		{
			this.SendPropertyChanging();
			entity.ProagroAnaliseSolicitacao = this;
		}
		
		/// <summary>
		/// Runs when a child is removed from the set and clears the child's reference to this row.
		/// </summary>
		private void detach_ProagroComplementoGerenteTecnicos(ProagroComplementoGerenteTecnico entity)
		{
			this.SendPropertyChanging();
			entity.ProagroAnaliseSolicitacao = null;
		}

        #region Extensibility Method Definitions

        #region Hooks to Helper methods

        /// <summary>
        /// These partial methods have no body here, and calls to any of them without an
        /// implementation in another part of the class are dropped. LINQ to SQL calls OnLoaded
        /// after building a row from a query and OnValidate during SubmitChanges, when they are
        /// implemented.
        /// </summary>
        partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();

		#endregion

		#region Hooks to Property methods

		partial void OnIdColaboradorChanging(int value);
        partial void OnIdColaboradorChanged();
        partial void OnIdEventoProagroChanging(int value);
        partial void OnIdEventoProagroChanged();
        partial void OnIdCidadeChanging(int value);
        partial void OnIdCidadeChanged();
        partial void OnDataCriacaoChanging(System.DateTime value);
        partial void OnDataCriacaoChanged();
        partial void OnParecerChanging(string value);
        partial void OnParecerChanged();
        partial void OnDataEnvioChanging(System.Nullable<System.DateTime> value);
        partial void OnDataEnvioChanged();
        partial void OnIdEmpresaDePericiaChanging(int value);
        partial void OnIdEmpresaDePericiaChanged();
        partial void OnIdSolicitacaoChanging(int value);
        partial void OnIdSolicitacaoChanged();

		#endregion

		#region Hooks to Relationship methods

		/// <summary>
		/// Relationship hooks take the incoming entity and run before PropertyChanging; the
		/// matching Changed hook runs after PropertyChanged.
		/// </summary>
		partial void OnCidadeChanging(TelroZa.Context.Cidade value);
		partial void OnCidadeChanged();
		partial void OnColaboradorChanging(TelroZa.Context.Colaborador value);
		partial void OnColaboradorChanged();
		partial void OnEmpresaDePericiaChanging(TelroZa.Context.EmpresaDePericia value);
		partial void OnEmpresaDePericiaChanged();
		partial void OnEventoProagroChanging(TelroZa.Context.EventoProagro value);
		partial void OnEventoProagroChanged();
		partial void OnProagroSolicitacaoChanging(TelroZa.Context.ProagroSolicitacao value);
		partial void OnProagroSolicitacaoChanged();

		#endregion

        #endregion
    }

	/// <summary>
	/// Carries attributes only. Through MetadataType on ProagroAnaliseSolicitacao,
	/// DataAnnotations-aware code matches these properties to the entity's properties by name and
	/// uses their DisplayName labels.
	/// </summary>
	public sealed class ProagroAnaliseSolicitacaoMetadata
	{
		[DisplayName("Empresa de Perícia")]
		public string IdEmpresaDePericia { get; set; }

		[DisplayName("Evento Proagro")]
		public string IdEventoProagro { get; set; }

		[DisplayName("Localidade")]
		public string IdCidade { get; set; }
	}
}
#pragma warning restore 1591
