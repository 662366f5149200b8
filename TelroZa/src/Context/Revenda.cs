/*
 * Maps one row of dbo.Revenda for LINQ to SQL. It holds scalar columns, four foreign keys with
 * single references (Proposta, Vendedor, UnidadeAtendimento and the cancelling Usuario) and two
 * child collections, Mensagems and RevendaAnexos. Every setter raises PropertyChanging before and
 * PropertyChanged after writing its field, so a tracking context records edits. Reference setters
 * move this object between parents' Revendas collections and copy the parent key. The child
 * collections call attach_ and detach_ methods that point each child's Revenda at this object or
 * clear it. AnexosNecessarios merges the attachment requirements already linked through
 * RevendaAnexos with those listed for the Revenda usage place.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System;
using System.Linq;

namespace TelroZa.Context
{
	[Table(Name="dbo.Revenda")]
	public class Revenda : INotifyPropertyChanging, INotifyPropertyChanged, PrivatraUtil3.Linq.IEntity
	{
		
		/// <summary>
		/// One shared args object for every PropertyChanging raise; it carries an empty property
		/// name and is never reallocated.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		/// <summary>
		/// IdProposta, IdUnidadeAtendimento and IdUsuarioQueCancelou are nullable, while IdVendedor
		/// is required. When their references are cleared, the nullable keys go back to null and
		/// IdVendedor goes to 0.
		/// </summary>
		private System.Nullable<int> _IdProposta;
		
		private System.Nullable<int> _IdUnidadeAtendimento;
		
		private int _IdVendedor;
		
		private System.DateTime _DataDeCriacao;
		
		private string _Nome;
		
		private string _Documento;
		
		private string _ContaCorrente;
		
		private string _Parecer;
		
		private System.Nullable<System.DateTime> _DataDeEnvioParaAgencia;
		
		private System.Nullable<System.DateTime> _DataDeCancelamento;
		
		private System.Nullable<int> _IdUsuarioQueCancelou;
		
		/// <summary>
		/// Bound in the constructor to the attach_ and detach_ callbacks below. Neither field is
		/// replaced afterwards, because the property setters call Assign instead.
		/// </summary>
		private EntitySet<Mensagem> _Mensagems;
		
		private EntitySet<RevendaAnexo> _RevendaAnexos;
		
		private EntityRef<Proposta> _Proposta;
		
		private EntityRef<Vendedor> _Vendedor;
		
		private EntityRef<UnidadeAtendimento> _UnidadeAtendimento;
		
		private EntityRef<Usuario> _Usuario;

        /// <summary>
        /// Enumerating RevendaAnexos lets an attached context load it on demand. Each link's Anexo
        /// gives its AnexoNecessario, and Distinct drops repeats of the same instance.
        /// </summary>
        public System.Collections.Generic.List<AnexoNecessario> AnexosNecessarios()
        {
            var anexosNecessarios = (from a in RevendaAnexos select a.Anexo.AnexoNecessario).Distinct().ToList();
            // The entries that ListarPorLocalUso returns for LocalUsoAnexo.Revenda are appended
            // after the ones found through this Revenda's own attachments.
            anexosNecessarios.AddRange(BLL.AnexoNecessarioBLL.ListarPorLocalUso(DraleVel.Enumeradores.LocalUsoAnexo.Revenda));
            // Appending can repeat an Id. Attachments giving 3 and 5 plus a lookup giving 5 and 7
            // make the list 3, 5, 5, 7, which is why the list passes through DistinctBy keyed on
            // Id before it is returned.
            return PrivatraUtil3.IEnumerableHelper.DistinctBy(anexosNecessarios, (AnexoNecessario a) => a.Id).ToList();
        }
    public Revenda()
		{
			// Each EntitySet gets an add and a remove callback. Adding a Mensagem runs
			// attach_Mensagems and removing one runs detach_Mensagems, so the child's own Revenda
			// reference follows the collection.
			this._Mensagems = new EntitySet<Mensagem>(new Action<Mensagem>(this.attach_Mensagems), new Action<Mensagem>(this.detach_Mensagems));
			this._RevendaAnexos = new EntitySet<RevendaAnexo>(new Action<RevendaAnexo>(this.attach_RevendaAnexos), new Action<RevendaAnexo>(this.detach_RevendaAnexos));
			// A default EntityRef holds no entity and reports no loaded or assigned value, which
			// is what lets the scalar key setters accept a value on a new object.
			this._Proposta = default(EntityRef<Proposta>);
			this._Vendedor = default(EntityRef<Vendedor>);
			this._UnidadeAtendimento = default(EntityRef<UnidadeAtendimento>);
			this._Usuario = default(EntityRef<Usuario>);
		}
		
		/// <summary>
		/// UpdateCheck.Never on every column keeps them out of the UPDATE's WHERE clause, so
		/// concurrent edits are not detected. Id is generated by the database and read back after
		/// insert.
		/// </summary>
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int")]
		public System.Nullable<int> IdProposta
		{
			get
			{
				return this._IdProposta;
			}
			set
			{
				if ((this._IdProposta != value))
				{
					// Refuses to change the key once Proposta is loaded or assigned, keeping the
					// number and the reference in step. The Proposta property rewrites _IdProposta
					// directly and so does not hit this check.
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
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_IdUnidadeAtendimento", DbType="Int")]
		public System.Nullable<int> IdUnidadeAtendimento
		{
			get
			{
				return this._IdUnidadeAtendimento;
			}
			set
			{
				if ((this._IdUnidadeAtendimento != value))
				{
					if (this._UnidadeAtendimento.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUnidadeAtendimento = value;
					this.SendPropertyChanged("IdUnidadeAtendimento");
				}
			}
		}
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_IdVendedor", DbType="Int NOT NULL")]
		public int IdVendedor
		{
			get
			{
				return this._IdVendedor;
			}
			set
			{
				// Holds the Vendedor's IdUsuario, not an Id column, as the Vendedor association
				// below shows; the key is refused while Vendedor is loaded or assigned.
				if ((this._IdVendedor != value))
				{
					if (this._Vendedor.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdVendedor = value;
					this.SendPropertyChanged("IdVendedor");
				}
			}
		}
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_DataDeCriacao", DbType="DateTime NOT NULL")]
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
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(50)")]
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
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Documento", DbType="VarChar(20)")]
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
					this.SendPropertyChanging();
					this._Documento = value;
					this.SendPropertyChanged("Documento");
				}
			}
		}
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_ContaCorrente", DbType="VarChar(8)")]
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
					this.SendPropertyChanging();
					this._ContaCorrente = value;
					this.SendPropertyChanged("ContaCorrente");
				}
			}
		}
		
		/// <summary>
		/// Mapped NOT NULL with CanBeNull=false, unlike Nome, Documento and ContaCorrente, which
		/// the mapping lets be null.
		/// </summary>
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_Parecer", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Parecer
		{
			get
			{
				return this._Parecer;
			}
			set
			{
				if ((this._Parecer != value))
				{
					this.SendPropertyChanging();
					this._Parecer = value;
					this.SendPropertyChanged("Parecer");
				}
			}
		}
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_DataDeEnvioParaAgencia", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataDeEnvioParaAgencia
		{
			get
			{
				return this._DataDeEnvioParaAgencia;
			}
			set
			{
				if ((this._DataDeEnvioParaAgencia != value))
				{
					this.SendPropertyChanging();
					this._DataDeEnvioParaAgencia = value;
					this.SendPropertyChanged("DataDeEnvioParaAgencia");
				}
			}
		}
		
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_DataDeCancelamento", DbType="DateTime")]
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
					this.SendPropertyChanging();
					this._DataDeCancelamento = value;
					this.SendPropertyChanged("DataDeCancelamento");
				}
			}
		}
		
		/// <summary>
		/// Key of the Usuario reference below, which stands for the user who cancelled this
		/// Revenda.
		/// </summary>
		[Column(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuarioQueCancelou", DbType="Int")]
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
					this.SendPropertyChanging();
					this._IdUsuarioQueCancelou = value;
					this.SendPropertyChanged("IdUsuarioQueCancelou");
				}
			}
		}
		
		[Association(Name="Revenda_Mensagem", Storage="_Mensagems", ThisKey="Id", OtherKey="IdRevenda")]
		public EntitySet<Mensagem> Mensagems
		{
			get
			{
				return this._Mensagems;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than swapping the
				// instance, so the callbacks bound in the constructor stay attached.
				this._Mensagems.Assign(value);
			}
		}
		
		[Association(Name="Revenda_RevendaAnexo", Storage="_RevendaAnexos", ThisKey="Id", OtherKey="IdRevenda")]
		public EntitySet<RevendaAnexo> RevendaAnexos
		{
			get
			{
				return this._RevendaAnexos;
			}
			set
			{
				this._RevendaAnexos.Assign(value);
			}
		}
		
		[Association(Name="Proposta_Revenda", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				// Proceeds when the target differs or the reference was never loaded or assigned,
				// so a first assignment of null still marks it assigned and clears IdProposta.
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before removal from the old Proposta's
						// Revendas, so a callback that assigns null back finds nothing left to
						// change.
						this._Proposta.Entity = null;
						previousValue.Revendas.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.Revendas.Add(this);
						// Copies the Proposta's current Id; a Proposta not yet inserted still
						// reports 0 at this point.
						this._IdProposta = value.Id;
					}
					else
					{
						this._IdProposta = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		/// <summary>
		/// OtherKey is IdUsuario, so the key copied into IdVendedor is the Vendedor's IdUsuario
		/// rather than an Id.
		/// </summary>
		[Association(Name="Vendedor_Revenda", Storage="_Vendedor", ThisKey="IdVendedor", OtherKey="IdUsuario", IsForeignKey=true)]
		public Vendedor Vendedor
		{
			get
			{
				return this._Vendedor.Entity;
			}
			set
			{
				Vendedor previousValue = this._Vendedor.Entity;
				if (((previousValue != value) 
							|| (this._Vendedor.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Vendedor.Entity = null;
						previousValue.Revendas.Remove(this);
					}
					this._Vendedor.Entity = value;
					if ((value != null))
					{
						value.Revendas.Add(this);
						this._IdVendedor = value.IdUsuario;
					}
					else
					{
						// IdVendedor is a non-nullable int, so clearing Vendedor leaves 0 instead
						// of null.
						this._IdVendedor = default(int);
					}
					this.SendPropertyChanged("Vendedor");
				}
			}
		}
		
		[Association(Name="UnidadeAtendimento_Revenda", Storage="_UnidadeAtendimento", ThisKey="IdUnidadeAtendimento", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Revendas.Remove(this);
					}
					this._UnidadeAtendimento.Entity = value;
					if ((value != null))
					{
						value.Revendas.Add(this);
						this._IdUnidadeAtendimento = value.Id;
					}
					else
					{
						this._IdUnidadeAtendimento = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("UnidadeAtendimento");
				}
			}
		}
		
		/// <summary>
		/// ThisKey is IdUsuarioQueCancelou, so this reference is the cancelling user, and the
		/// setter keeps that key and the user's Revendas collection in step.
		/// </summary>
		[Association(Name="Usuario_Revenda", Storage="_Usuario", ThisKey="IdUsuarioQueCancelou", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Revendas.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.Revendas.Add(this);
						this._IdUsuarioQueCancelou = value.Id;
					}
					else
					{
						// Clearing the reference sets the nullable key back to null, not 0.
						this._IdUsuarioQueCancelou = default(System.Nullable<int>);
					}
					this.SendPropertyChanged("Usuario");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field is written, so listeners can still read the old values.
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
		/// Run by the Mensagems set when a message is added: it signals that this Revenda is
		/// changing, then assigns this object to the message's Revenda property.
		/// </summary>
		private void attach_Mensagems(Mensagem entity)
		{
			this.SendPropertyChanging();
			entity.Revenda = this;
		}
		
		/// <summary>
		/// Run when a message is removed from Mensagems: it signals a change on this Revenda, then
		/// sets the message's Revenda to null.
		/// </summary>
		private void detach_Mensagems(Mensagem entity)
		{
			this.SendPropertyChanging();
			entity.Revenda = null;
		}
		
		/// <summary>
		/// Run when a link is added to RevendaAnexos: the RevendaAnexo.Revenda setter then copies
		/// this Id into the link's IdRevenda.
		/// </summary>
		private void attach_RevendaAnexos(RevendaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Revenda = this;
		}
		
		/// <summary>
		/// Run on removal from RevendaAnexos. Setting the link's Revenda to null makes its setter
		/// reset IdRevenda to 0, unless the reference was already emptied by that setter.
		/// </summary>
		private void detach_RevendaAnexos(RevendaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.Revenda = null;
		}
    }
}
