/*
 * Maps a row of dbo.PreFormalisticaBndes. Its primary key IdProposta is also the foreign key to
 * Proposta and is not database-generated, so each row takes its identity from one proposal. It
 * references a Usuario through IdUsuario and owns four child sets, each joined from IdProposta to
 * the children's IdPreFormalisticaBndes. Scalar setters notify around each write, and key setters
 * refuse changes once their reference is set. Reference setters keep both ends of each link and
 * the key fields in step.
 */
namespace TelroZa.Context {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PreFormalisticaBndes")]
	public partial class PreFormalisticaBnde : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdProposta;
		
		private int _IdUsuario;
		
		private System.DateTime _Data;
		
		private decimal _Valor;
		
		private bool _Finame;
		
		private bool _TemRecurso;
		
		/// <summary>
		/// Each child set's attach and detach callbacks, wired in the constructor, point the
		/// child's PreFormalisticaBnde at this row or clear it.
		/// </summary>
		private EntitySet<AnexoPreFormalisticaBnde> _AnexoPreFormalisticaBndes;
		
		private EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde> _ApontamentoDaPrimeiraAnaliseNaGopBndes;
		
		private EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde> _ApontamentoDaSegundaAnaliseNaGopBndes;
		
		private EntitySet<DocumentoDaFormalizacaoAnexo> _DocumentoDaFormalizacaoAnexos;
		
		private EntityRef<Proposta> _Proposta;
		
		private EntityRef<Usuario> _Usuario;
		
		partial void OnCreated();
		partial void OnIdPropostaChanging(int value);
		partial void OnIdPropostaChanged();
		partial void OnIdUsuarioChanging(int value);
		partial void OnIdUsuarioChanged();
		partial void OnDataChanging(System.DateTime value);
		partial void OnDataChanged();
		partial void OnValorChanging(decimal value);
		partial void OnValorChanged();
		partial void OnFinameChanging(bool value);
		partial void OnFinameChanged();
		partial void OnTemRecursoChanging(bool value);
		partial void OnTemRecursoChanged();
		
		public PreFormalisticaBnde()
		{
			this._AnexoPreFormalisticaBndes = new EntitySet<AnexoPreFormalisticaBnde>(new Action<AnexoPreFormalisticaBnde>(this.attach_AnexoPreFormalisticaBndes), new Action<AnexoPreFormalisticaBnde>(this.detach_AnexoPreFormalisticaBndes));
			this._ApontamentoDaPrimeiraAnaliseNaGopBndes = new EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde>(new Action<ApontamentoDaPrimeiraAnaliseNaGopBnde>(this.attach_ApontamentoDaPrimeiraAnaliseNaGopBndes), new Action<ApontamentoDaPrimeiraAnaliseNaGopBnde>(this.detach_ApontamentoDaPrimeiraAnaliseNaGopBndes));
			this._ApontamentoDaSegundaAnaliseNaGopBndes = new EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde>(new Action<ApontamentoDaSegundaAnaliseNaGopBnde>(this.attach_ApontamentoDaSegundaAnaliseNaGopBndes), new Action<ApontamentoDaSegundaAnaliseNaGopBnde>(this.detach_ApontamentoDaSegundaAnaliseNaGopBndes));
			this._DocumentoDaFormalizacaoAnexos = new EntitySet<DocumentoDaFormalizacaoAnexo>(new Action<DocumentoDaFormalizacaoAnexo>(this.attach_DocumentoDaFormalizacaoAnexos), new Action<DocumentoDaFormalizacaoAnexo>(this.detach_DocumentoDaFormalizacaoAnexos));
			// Both references start unloaded and unassigned, which is what lets IdProposta and
			// IdUsuario be set directly on a new object.
			this._Proposta = default(EntityRef<Proposta>);
			this._Usuario = default(EntityRef<Usuario>);
			OnCreated();
		}
		
		/// <summary>
		/// This key has no IsDbGenerated, so it must be supplied before insert, either directly or
		/// by the Proposta setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					// Once Proposta is loaded or assigned, changing the key throws. The Proposta
					// setter writes _IdProposta itself to keep the two in step.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuario", DbType="Int NOT NULL")]
		public int IdUsuario
		{
			get
			{
				return this._IdUsuario;
			}
			set
			{
				if ((this._IdUsuario != value))
				{
					// The same rule holds for the user key: once Usuario is loaded or assigned,
					// change the link through Usuario.
					if (this._Usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUsuarioChanging(value);
					this.SendPropertyChanging();
					this._IdUsuario = value;
					this.SendPropertyChanged("IdUsuario");
					this.OnIdUsuarioChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is SQL datetime, whose range starts in 1753. Set Data before insert, because
		/// DateTime's default, year 1, falls outside that range.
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
		
		/// <summary>
		/// A Decimal(18,0) column keeps no digits after the point, though the C# decimal can hold
		/// them, so a fractional value is not stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Valor", DbType="Decimal(18,0) NOT NULL")]
		public decimal Valor
		{
			get
			{
				return this._Valor;
			}
			set
			{
				if ((this._Valor != value))
				{
					this.OnValorChanging(value);
					this.SendPropertyChanging();
					this._Valor = value;
					this.SendPropertyChanged("Valor");
					this.OnValorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Finame", DbType="Bit NOT NULL")]
		public bool Finame
		{
			get
			{
				return this._Finame;
			}
			set
			{
				if ((this._Finame != value))
				{
					this.OnFinameChanging(value);
					this.SendPropertyChanging();
					this._Finame = value;
					this.SendPropertyChanged("Finame");
					this.OnFinameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TemRecurso", DbType="Bit NOT NULL")]
		public bool TemRecurso
		{
			get
			{
				return this._TemRecurso;
			}
			set
			{
				if ((this._TemRecurso != value))
				{
					this.OnTemRecursoChanging(value);
					this.SendPropertyChanging();
					this._TemRecurso = value;
					this.SendPropertyChanged("TemRecurso");
					this.OnTemRecursoChanged();
				}
			}
		}
		
		/// <summary>
		/// The join uses IdProposta because it is this table's primary key. Children whose
		/// IdPreFormalisticaBndes equals it belong here, and the other three sets join the same
		/// way.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreFormalisticaBnde_AnexoPreFormalisticaBnde", Storage="_AnexoPreFormalisticaBndes", ThisKey="IdProposta", OtherKey="IdPreFormalisticaBndes")]
		public EntitySet<AnexoPreFormalisticaBnde> AnexoPreFormalisticaBndes
		{
			get
			{
				return this._AnexoPreFormalisticaBndes;
			}
			set
			{
				// Assign replaces the contents but keeps the set instance, with its callbacks, in
				// place.
				this._AnexoPreFormalisticaBndes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreFormalisticaBnde_ApontamentoDaPrimeiraAnaliseNaGopBnde", Storage="_ApontamentoDaPrimeiraAnaliseNaGopBndes", ThisKey="IdProposta", OtherKey="IdPreFormalisticaBndes")]
		public EntitySet<ApontamentoDaPrimeiraAnaliseNaGopBnde> ApontamentoDaPrimeiraAnaliseNaGopBndes
		{
			get
			{
				return this._ApontamentoDaPrimeiraAnaliseNaGopBndes;
			}
			set
			{
				this._ApontamentoDaPrimeiraAnaliseNaGopBndes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreFormalisticaBnde_ApontamentoDaSegundaAnaliseNaGopBnde", Storage="_ApontamentoDaSegundaAnaliseNaGopBndes", ThisKey="IdProposta", OtherKey="IdPreFormalisticaBndes")]
		public EntitySet<ApontamentoDaSegundaAnaliseNaGopBnde> ApontamentoDaSegundaAnaliseNaGopBndes
		{
			get
			{
				return this._ApontamentoDaSegundaAnaliseNaGopBndes;
			}
			set
			{
				this._ApontamentoDaSegundaAnaliseNaGopBndes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreFormalisticaBnde_DocumentoDaFormalizacaoAnexo", Storage="_DocumentoDaFormalizacaoAnexos", ThisKey="IdProposta", OtherKey="IdPreFormalisticaBndes")]
		public EntitySet<DocumentoDaFormalizacaoAnexo> DocumentoDaFormalizacaoAnexos
		{
			get
			{
				return this._DocumentoDaFormalizacaoAnexos;
			}
			set
			{
				this._DocumentoDaFormalizacaoAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_PreFormalisticaBnde", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				// As in the other reference setters, the HasLoadedOrAssignedValue test lets the
				// first assignment run even when the value is unchanged.
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This link is one-to-one, so the old proposal's single
						// PreFormalisticaBnde reference is cleared rather than removed from a
						// collection. _Proposta is emptied first, so a call back into this setter
						// finds no change.
						this._Proposta.Entity = null;
						previousValue.PreFormalisticaBnde = null;
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.PreFormalisticaBnde = this;
						// The primary key follows the proposal: a Proposta with Id 42 sets
						// IdProposta to 42, and null sets it to 0.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_PreFormalisticaBnde", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						// This link is many-to-one: the row leaves the old user's
						// PreFormalisticaBndes and joins the new one's. _Usuario is cleared first
						// for the same recursion reason.
						previousValue.PreFormalisticaBndes.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.PreFormalisticaBndes.Add(this);
						// The key is written to the field because the IdUsuario setter would throw
						// with the reference now assigned.
						this._IdUsuario = value.Id;
					}
					else
					{
						this._IdUsuario = default(int);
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
				// This reuses the single static args instance instead of allocating one per call.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike PropertyChanging, each raise names the property and gets a new args
				// object.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_AnexoPreFormalisticaBndes(AnexoPreFormalisticaBnde entity)
		{
			// Raising PropertyChanging on this row before setting the child's reference lets
			// listeners on the parent see the collection change. Each attach callback below
			// follows this pattern.
			this.SendPropertyChanging();
			entity.PreFormalisticaBnde = this;
		}
		
		private void detach_AnexoPreFormalisticaBndes(AnexoPreFormalisticaBnde entity)
		{
			this.SendPropertyChanging();
			// A child removed from the set has its back-reference cleared.
			entity.PreFormalisticaBnde = null;
		}
		
		private void attach_ApontamentoDaPrimeiraAnaliseNaGopBndes(ApontamentoDaPrimeiraAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.PreFormalisticaBnde = this;
		}
		
		private void detach_ApontamentoDaPrimeiraAnaliseNaGopBndes(ApontamentoDaPrimeiraAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.PreFormalisticaBnde = null;
		}
		
		private void attach_ApontamentoDaSegundaAnaliseNaGopBndes(ApontamentoDaSegundaAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.PreFormalisticaBnde = this;
		}
		
		private void detach_ApontamentoDaSegundaAnaliseNaGopBndes(ApontamentoDaSegundaAnaliseNaGopBnde entity)
		{
			this.SendPropertyChanging();
			entity.PreFormalisticaBnde = null;
		}
		
		private void attach_DocumentoDaFormalizacaoAnexos(DocumentoDaFormalizacaoAnexo entity)
		{
			this.SendPropertyChanging();
			// Last attach callback: it points a formalization document at this row.
			entity.PreFormalisticaBnde = this;
		}
		
		private void detach_DocumentoDaFormalizacaoAnexos(DocumentoDaFormalizacaoAnexo entity)
		{
			this.SendPropertyChanging();
			// Last detach callback: as in the others, PropertyChanging is raised here before the
			// child's back-reference is cleared.
			entity.PreFormalisticaBnde = null;
		}
	}
}
#pragma warning restore 1591
