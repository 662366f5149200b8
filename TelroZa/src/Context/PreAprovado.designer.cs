using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using DraleVel.Enumeradores;
using TelroZa.BLL;
using PrivatraUtil3;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PreAprovado")]
	public partial class PreAprovado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _IdProposta;
		
		private bool _Aprovado;
		
		private decimal _ValorDisponivelNoLimitador;
		
		private decimal _ValorDisponivelParaOCusteioOuInvestimento;
		
		private EntityRef<Proposta> _Proposta;

		/// <summary>
		/// One shared instance with an empty property name serves every change. Listeners learn
		/// only that the entity is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Unlike the IdProposta setter, this never throws when a Proposta was loaded or assigned,
		/// and it raises no change events. It replaces the reference with an empty one, so Proposta
		/// reads as null afterwards until it is loaded or assigned again.
		/// </summary>
		public void SetIdProposta(int id)
		{
			_Proposta = default(EntityRef<Proposta>);
			_IdProposta = id;
		}

		public PreAprovado()
		{
			this._Proposta = default(EntityRef<Proposta>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				// Assigning the same value returns early, so no events fire and no change is
				// recorded.
				if ((this._IdProposta != value))
				{
					// Once the reference is loaded or assigned, the key can only change through
					// the Proposta property. A differing value here throws.
					if (this._Proposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The Changing hook runs before any event. If a partial implementation throws,
					// the field and listeners stay untouched.
					this.OnIdPropostaChanging(value);
					// This is raised before the field changes, so a tracking context can snapshot
					// the old value. Raising it after the assignment would record the new value as
					// the original.
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
					this.OnIdPropostaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Aprovado", DbType="Bit NOT NULL")]
		public bool Aprovado
		{
			get
			{
				return this._Aprovado;
			}
			set
			{
				if ((this._Aprovado != value))
				{
					this.OnAprovadoChanging(value);
					this.SendPropertyChanging();
					this._Aprovado = value;
					this.SendPropertyChanged("Aprovado");
					this.OnAprovadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorDisponivelNoLimitador", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorDisponivelNoLimitador
		{
			get
			{
				return this._ValorDisponivelNoLimitador;
			}
			set
			{
				if ((this._ValorDisponivelNoLimitador != value))
				{
					this.OnValorDisponivelNoLimitadorChanging(value);
					this.SendPropertyChanging();
					this._ValorDisponivelNoLimitador = value;
					this.SendPropertyChanged("ValorDisponivelNoLimitador");
					this.OnValorDisponivelNoLimitadorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ValorDisponivelParaOCusteioOuInvestimento", DbType="Decimal(18,2) NOT NULL")]
		public decimal ValorDisponivelParaOCusteioOuInvestimento
		{
			get
			{
				return this._ValorDisponivelParaOCusteioOuInvestimento;
			}
			set
			{
				if ((this._ValorDisponivelParaOCusteioOuInvestimento != value))
				{
					this.OnValorDisponivelParaOCusteioOuInvestimentoChanging(value);
					this.SendPropertyChanging();
					this._ValorDisponivelParaOCusteioOuInvestimento = value;
					this.SendPropertyChanged("ValorDisponivelParaOCusteioOuInvestimento");
					this.OnValorDisponivelParaOCusteioOuInvestimentoChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete this row on submit when Proposta is set to null.
		/// The key is also the primary key, so this record cannot be moved to another proposal by
		/// reassignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_PreAprovado", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				// The second test lets an assignment still run when the reference was never loaded
				// or assigned. For example, assigning null then marks it assigned and resets
				// IdProposta to 0, even though Entity was already null.
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The local reference is cleared before the other end is updated. If the
						// other end's setter calls back into this one, it finds no previous value
						// left to detach and the recursion stops.
						this._Proposta.Entity = null;
						previousValue.PreAprovado = null;
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.PreAprovado = this;
						this._IdProposta = value.Id;
					}
					else
					{
						// IdProposta is a non-nullable primary key, so detaching leaves it at 0
						// rather than null.
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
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
		
		partial void OnCreated();
		
		partial void OnIdPropostaChanging(int value);
		
		partial void OnIdPropostaChanged();
		
		partial void OnAprovadoChanging(bool value);
		
		partial void OnAprovadoChanged();
		
		partial void OnValorDisponivelNoLimitadorChanging(decimal value);
		
		partial void OnValorDisponivelNoLimitadorChanged();
		
		partial void OnValorDisponivelParaOCusteioOuInvestimentoChanging(decimal value);
		
		partial void OnValorDisponivelParaOCusteioOuInvestimentoChanged();
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PrePropostaDoLojista")]
	public partial class PrePropostaDoLojista : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _Id;
		
		private System.Nullable<int> _IdProposta;
		
		private System.Nullable<int> _IdUnidadeDeAtendimento;
		
		private int _IdLojista;

		private System.Nullable<int> _IdAssociado;

		private System.Nullable<int> _IdUsuarioQueCancelou;

		private int _Status;

		private System.DateTime _Data;

		private System.Nullable<System.DateTime> _DataDeCancelamento;

		private string _Nome;

		private string _Documento;

		private string _ContaCorrente;
		
		private EntitySet<AnexoDaPrePropostaDoLojista> _AnexoDaPrePropostaDoLojistas;
		
		private EntitySet<HistoricoDaPrePropostaDoLojista> _HistoricoDaPrePropostaDoLojistas;
		
		private EntitySet<MensagemDaPrePropostaDoLojista> _MensagemDaPrePropostaDoLojistas;
		
		private EntitySet<ParecerDoLojista> _ParecerDoLojistas;
		
		private EntityRef<Associado> _Associado;
		
		private EntityRef<Lojista> _Lojista;
		
		private EntityRef<Proposta> _Proposta;

		private EntityRef<UnidadeAtendimento> _UnidadeAtendimento;

		private EntityRef<Usuario> _Usuario;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Builds the list of attachment kinds this pre-proposal requires: those already used by
		/// its attachments, plus every kind registered for the client declaration. Enumerating
		/// AnexoDaPrePropostaDoLojistas loads the set if it is deferred.
		/// </summary>
		public List<AnexoNecessario> AnexosNecessarios()
		{
			// Distinct uses the type's default equality. It does not merge the same record
			// obtained by separate queries, which is why the final pass groups by Id.
			var anexosNecessarios = this.AnexoDaPrePropostaDoLojistas.Select(a => a.Anexo.AnexoNecessario).Distinct().ToList();
			anexosNecessarios.AddRange(AnexoNecessarioBLL.ListarPorLocalUso(LocalUsoAnexo.Lojista));
			// The result has one entry per Id, with the attachment-derived entries first. For
			// example, attachments pointing at kinds 3, 3 and 5, plus declaration kinds 5 and 7,
			// give 3, 5, 7. With no attachments, only the declaration kinds remain.
			return IEnumerableHelper.DistinctBy(anexosNecessarios, a => a.Id).ToList();
		}

		/// <summary>
		/// Each entity set gets attach and detach callbacks, so adding or removing a child fixes
		/// the child's back reference. OnCreated runs last so partial code sees the sets
		/// initialised.
		/// </summary>
		public PrePropostaDoLojista()
		{
			this._AnexoDaPrePropostaDoLojistas = new EntitySet<AnexoDaPrePropostaDoLojista>(new Action<AnexoDaPrePropostaDoLojista>(this.attach_AnexoDaPrePropostaDoLojistas), new Action<AnexoDaPrePropostaDoLojista>(this.detach_AnexoDaPrePropostaDoLojistas));
			this._HistoricoDaPrePropostaDoLojistas = new EntitySet<HistoricoDaPrePropostaDoLojista>(new Action<HistoricoDaPrePropostaDoLojista>(this.attach_HistoricoDaPrePropostaDoLojistas), new Action<HistoricoDaPrePropostaDoLojista>(this.detach_HistoricoDaPrePropostaDoLojistas));
			this._MensagemDaPrePropostaDoLojistas = new EntitySet<MensagemDaPrePropostaDoLojista>(new Action<MensagemDaPrePropostaDoLojista>(this.attach_MensagemDaPrePropostaDoLojistas), new Action<MensagemDaPrePropostaDoLojista>(this.detach_MensagemDaPrePropostaDoLojistas));
			this._ParecerDoLojistas = new EntitySet<ParecerDoLojista>(new Action<ParecerDoLojista>(this.attach_ParecerDoLojistas), new Action<ParecerDoLojista>(this.detach_ParecerDoLojistas));
			this._Associado = default(EntityRef<Associado>);
			this._Lojista = default(EntityRef<Lojista>);
			this._Proposta = default(EntityRef<Proposta>);
			this._UnidadeAtendimento = default(EntityRef<UnidadeAtendimento>);
			this._Usuario = default(EntityRef<Usuario>);
			OnCreated();
		}
		
		/// <summary>
		/// The value is generated by the database and read back on insert, so it stays 0 until
		/// SubmitChanges inserts the row. Children linked through the entity sets get this key
		/// through their association, not by copying it beforehand.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int")]
		public System.Nullable<int> IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				// Nullable comparison: going from null to a value, or the reverse, counts as a
				// change.
				if ((this._IdProposta != value))
				{
					// After the proposal reference is loaded or assigned, change the key through
					// Proposta instead. A differing value here throws.
					if (this._Proposta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPropostaChanging(value);
					this.SendPropertyChanging();
					this._IdProposta = value;
					this.SendPropertyChanged("IdProposta");
					this.OnIdPropostaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUnidadeDeAtendimento", DbType="Int")]
		public System.Nullable<int> IdUnidadeDeAtendimento
		{
			get
			{
				return this._IdUnidadeDeAtendimento;
			}
			set
			{
				if ((this._IdUnidadeDeAtendimento != value))
				{
					if (this._UnidadeAtendimento.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUnidadeDeAtendimentoChanging(value);
					this.SendPropertyChanging();
					this._IdUnidadeDeAtendimento = value;
					this.SendPropertyChanged("IdUnidadeDeAtendimento");
					this.OnIdUnidadeDeAtendimentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdLojista", DbType="Int NOT NULL")]
		public int IdLojista
		{
			get
			{
				return this._IdLojista;
			}
			set
			{
				if ((this._IdLojista != value))
				{
					if (this._Lojista.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdLojistaChanging(value);
					this.SendPropertyChanging();
					this._IdLojista = value;
					this.SendPropertyChanged("IdLojista");
					this.OnIdLojistaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAssociado", DbType="Int")]
		public System.Nullable<int> IdAssociado
		{
			get
			{
				return this._IdAssociado;
			}
			set
			{
				if ((this._IdAssociado != value))
				{
					if (this._Associado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAssociadoChanging(value);
					this.SendPropertyChanging();
					this._IdAssociado = value;
					this.SendPropertyChanged("IdAssociado");
					this.OnIdAssociadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuarioQueCancelou", DbType="Int")]
		public System.Nullable<int> IdUsuarioQueCancelou
		{
			get
			{
				return this._IdUsuarioQueCancelou;
			}
			set
			{
				if ((this._IdUsuarioQueCancelou != value))
				{
					if (this._Usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The partial hook names end in "Cancelo", not "Cancelou". An implementation
					// must use these exact names, or it silently binds to nothing.
					this.OnIdUsuarioQueCanceloChanging(value);
					this.SendPropertyChanging();
					this._IdUsuarioQueCancelou = value;
					this.SendPropertyChanged("IdUsuarioQueCancelou");
					this.OnIdUsuarioQueCanceloChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Status", DbType="Int NOT NULL")]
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
					this.OnStatusChanging(value);
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
					this.OnStatusChanged();
				}
			}
		}
		
		/// <summary>
		/// This must be set before insert. The SQL Server DateTime column cannot hold the default
		/// DateTime.MinValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Data", DbType="DateTime NOT NULL")]
		public System.DateTime Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.OnDataChanging(value);
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
					this.OnDataChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeCancelamento", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataDeCancelamento
		{
			get
			{
				return this._DataDeCancelamento;
			}
			set
			{
				if ((this._DataDeCancelamento != value))
				{
					// These hooks are named OnDataDeCancelo*, not after the property. A partial
					// implementation must match this spelling.
					this.OnDataDeCanceloChanging(value);
					this.SendPropertyChanging();
					this._DataDeCancelamento = value;
					this.SendPropertyChanged("DataDeCancelamento");
					this.OnDataDeCanceloChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter does not check the VarChar(50) limit. A longer value reaches the database
		/// unchanged on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(50)")]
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
		/// The VarChar(20) limit is not enforced here. Length is only checked by the database on
		/// submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Documento", DbType="VarChar(20)")]
		public string Documento
		{
			get
			{
				return this._Documento;
			}
			set
			{
				if ((this._Documento != value))
				{
					this.OnDocumentoChanging(value);
					this.SendPropertyChanging();
					this._Documento = value;
					this.SendPropertyChanged("Documento");
					this.OnDocumentoChanged();
				}
			}
		}
		
		/// <summary>
		/// The VarChar(8) limit is not enforced here. Longer values fail or are cut only by the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ContaCorrente", DbType="VarChar(8)")]
		public string ContaCorrente
		{
			get
			{
				return this._ContaCorrente;
			}
			set
			{
				if ((this._ContaCorrente != value))
				{
					this.OnContaCorrenteChanging(value);
					this.SendPropertyChanging();
					this._ContaCorrente = value;
					this.SendPropertyChanged("ContaCorrente");
					this.OnContaCorrenteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrePropostaDoLojista_AnexoDaPrePropostaDoLojista", Storage="_AnexoDaPrePropostaDoLojistas", ThisKey="Id", OtherKey="IdPrePropostaDoLojista")]
		public EntitySet<AnexoDaPrePropostaDoLojista> AnexoDaPrePropostaDoLojistas
		{
			get
			{
				return this._AnexoDaPrePropostaDoLojistas;
			}
			set
			{
				// Assign replaces the set's contents. The detach and attach callbacks run for the
				// removed and added children and rewrite their back references.
				this._AnexoDaPrePropostaDoLojistas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrePropostaDoLojista_HistoricoDaPrePropostaDoLojista", Storage="_HistoricoDaPrePropostaDoLojistas", ThisKey="Id", OtherKey="IdPrePropostaDoLojista")]
		public EntitySet<HistoricoDaPrePropostaDoLojista> HistoricoDaPrePropostaDoLojistas
		{
			get
			{
				return this._HistoricoDaPrePropostaDoLojistas;
			}
			set
			{
				this._HistoricoDaPrePropostaDoLojistas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrePropostaDoLojista_MensagemDaPrePropostaDoLojista", Storage="_MensagemDaPrePropostaDoLojistas", ThisKey="Id", OtherKey="IdPrePropostaDoLojista")]
		public EntitySet<MensagemDaPrePropostaDoLojista> MensagemDaPrePropostaDoLojistas
		{
			get
			{
				return this._MensagemDaPrePropostaDoLojistas;
			}
			set
			{
				this._MensagemDaPrePropostaDoLojistas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PrePropostaDoLojista_ParecerDoLojista", Storage="_ParecerDoLojistas", ThisKey="Id", OtherKey="IdPrePropostaDoLojista")]
		public EntitySet<ParecerDoLojista> ParecerDoLojistas
		{
			get
			{
				return this._ParecerDoLojistas;
			}
			set
			{
				this._ParecerDoLojistas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_PrePropostaDoLojista", Storage="_Associado", ThisKey="IdAssociado", OtherKey="Id", IsForeignKey=true)]
		public Associado Associado
		{
			get
			{
				return this._Associado.Entity;
			}
			set
			{
				Associado previousValue = this._Associado.Entity;
				// The relationship is also re-applied when nothing was loaded or assigned, so
				// assigning null still marks the reference assigned and clears IdAssociado.
				if (((previousValue != value) 
							|| (this._Associado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old parent's collection is left only after the local reference is
						// cleared. Any callback from that collection then finds nothing further to
						// detach.
						this._Associado.Entity = null;
						previousValue.PrePropostaDoLojistas.Remove(this);
					}
					this._Associado.Entity = value;
					if ((value != null))
					{
						// Adding to the new parent's collection keeps both ends in step before the
						// key is copied.
						value.PrePropostaDoLojistas.Add(this);
						this._IdAssociado = value.Id;
					}
					else
					{
						this._IdAssociado = default(Nullable<int>);
					}
					this.SendPropertyChanged("Associado");
				}
			}
		}
		
		/// <summary>
		/// This joins on Lojista.IdUsuario, not on an Id column. The setter therefore copies
		/// IdUsuario into IdLojista.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Lojista_PrePropostaDoLojista", Storage="_Lojista", ThisKey="IdLojista", OtherKey="IdUsuario", IsForeignKey=true)]
		public Lojista Lojista
		{
			get
			{
				return this._Lojista.Entity;
			}
			set
			{
				Lojista previousValue = this._Lojista.Entity;
				if (((previousValue != value) 
							|| (this._Lojista.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lojista.Entity = null;
						previousValue.PrePropostaDoLojistas.Remove(this);
					}
					this._Lojista.Entity = value;
					if ((value != null))
					{
						value.PrePropostaDoLojistas.Add(this);
						this._IdLojista = value.IdUsuario;
					}
					else
					{
						// IdLojista is NOT NULL, so clearing the retailer stores 0. A submit then
						// needs a row with that key.
						this._IdLojista = default(int);
					}
					this.SendPropertyChanged("Lojista");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_PrePropostaDoLojista", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.PrePropostaDoLojistas.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.PrePropostaDoLojistas.Add(this);
						this._IdProposta = value.Id;
					}
					else
					{
						this._IdProposta = default(Nullable<int>);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnidadeAtendimento_PrePropostaDoLojista", Storage="_UnidadeAtendimento", ThisKey="IdUnidadeDeAtendimento", OtherKey="Id", IsForeignKey=true)]
		public UnidadeAtendimento UnidadeAtendimento
		{
			get
			{
				return this._UnidadeAtendimento.Entity;
			}
			set
			{
				UnidadeAtendimento previousValue = this._UnidadeAtendimento.Entity;
				if (((previousValue != value) 
							|| (this._UnidadeAtendimento.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UnidadeAtendimento.Entity = null;
						previousValue.PrePropostaDoLojistas.Remove(this);
					}
					this._UnidadeAtendimento.Entity = value;
					if ((value != null))
					{
						value.PrePropostaDoLojistas.Add(this);
						this._IdUnidadeDeAtendimento = value.Id;
					}
					else
					{
						this._IdUnidadeDeAtendimento = default(Nullable<int>);
					}
					this.SendPropertyChanged("UnidadeAtendimento");
				}
			}
		}
		
		/// <summary>
		/// This reference is bound through IdUsuarioQueCancelou, not through a generic user key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_PrePropostaDoLojista", Storage="_Usuario", ThisKey="IdUsuarioQueCancelou", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.PrePropostaDoLojistas.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.PrePropostaDoLojistas.Add(this);
						this._IdUsuarioQueCancelou = value.Id;
					}
					else
					{
						this._IdUsuarioQueCancelou = default(Nullable<int>);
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
		/// This runs when a child joins the set. It marks this entity as changing, then points the
		/// child back here.
		/// </summary>
		private void attach_AnexoDaPrePropostaDoLojistas(AnexoDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.PrePropostaDoLojista = this;
		}
		
		/// <summary>
		/// This runs when a child leaves the set. It clears the child's back reference, which
		/// leaves its foreign key for the context to resolve on submit.
		/// </summary>
		private void detach_AnexoDaPrePropostaDoLojistas(AnexoDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.PrePropostaDoLojista = null;
		}
		
		private void attach_HistoricoDaPrePropostaDoLojistas(HistoricoDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.PrePropostaDoLojista = this;
		}
		
		private void detach_HistoricoDaPrePropostaDoLojistas(HistoricoDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.PrePropostaDoLojista = null;
		}
		
		private void attach_MensagemDaPrePropostaDoLojistas(MensagemDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.PrePropostaDoLojista = this;
		}
		
		private void detach_MensagemDaPrePropostaDoLojistas(MensagemDaPrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.PrePropostaDoLojista = null;
		}
		
		private void attach_ParecerDoLojistas(ParecerDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.PrePropostaDoLojista = this;
		}
		
		private void detach_ParecerDoLojistas(ParecerDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.PrePropostaDoLojista = null;
		}
		
		partial void OnCreated();
		
		partial void OnIdChanging(int value);
		
		partial void OnIdChanged();
		
		partial void OnIdPropostaChanging(System.Nullable<int> value);
		
		partial void OnIdPropostaChanged();
		
		partial void OnIdUnidadeDeAtendimentoChanging(System.Nullable<int> value);
		
		partial void OnIdUnidadeDeAtendimentoChanged();
		
		partial void OnIdLojistaChanging(int value);
		
		partial void OnIdLojistaChanged();
		
		partial void OnIdAssociadoChanging(System.Nullable<int> value);
		
		partial void OnIdAssociadoChanged();
		
		partial void OnIdUsuarioQueCanceloChanging(System.Nullable<int> value);
		
		partial void OnIdUsuarioQueCanceloChanged();
		
		partial void OnStatusChanging(int value);
		
		partial void OnStatusChanged();
		
		partial void OnDataChanging(System.DateTime value);
		
		partial void OnDataChanged();
		
		partial void OnDataDeCanceloChanging(System.Nullable<System.DateTime> value);
		
		partial void OnDataDeCanceloChanged();
		
		partial void OnNomeChanging(string value);
		
		partial void OnNomeChanged();
		
		partial void OnDocumentoChanging(string value);
		
		partial void OnDocumentoChanged();
		
		partial void OnContaCorrenteChanging(string value);
		
		partial void OnContaCorrenteChanged();
	}
}
