using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace TelroZa.Context
{
	/// <summary>
	/// A file attached to a development-bank pre-formalisation, with the user who attached it and
	/// an optional reviewer, opinion, date, status and history flag.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentoDaFormalizacaoAnexo")]
	public class DocumentoDaFormalizacaoAnexo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is raised before every change, avoiding
		/// an allocation per write. An empty name means any property, which is enough for the
		/// DataContext to capture the original values before the first edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Id;
		private int _IdPreFormalisticaBndes;
		private int _IdUsuarioQueAnexou;
		private int _IdAnexo;
		/// <summary>
		/// Unlike the uploader id this is nullable, so a document can be stored with no reviewer.
		/// </summary>
		private System.Nullable<int> _IdUsuarioQueAnalisou;
		private string _Parecer;
		/// <summary>
		/// Nullable, so it may be empty while IdUsuarioQueAnalisou is also null.
		/// </summary>
		private System.Nullable<System.DateTime> _DataDaAnalise;
		private int _Status;
		private bool _Historico;
		private EntityRef<Anexo> _Anexo;
		private EntityRef<PreFormalisticaBnde> _PreFormalisticaBnde;
		private EntityRef<Usuario> _Usuario;
		private EntityRef<Usuario> _Usuario1;
		/// <summary>
		/// References start empty and are filled when the DataContext loads them or when a caller
		/// assigns them.
		/// </summary>
		public DocumentoDaFormalizacaoAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._PreFormalisticaBnde = default(EntityRef<PreFormalisticaBnde>);
			this._Usuario = default(EntityRef<Usuario>);
			this._Usuario1 = default(EntityRef<Usuario>);
		}
		/// <summary>
		/// For this identity column the database assigns the value and AutoSync.OnInsert copies it
		/// back after insert, so a value set beforehand is not stored.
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
				// Events fire only on a real change, so assigning the same value does not mark the
				// entity modified.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		/// <summary>
		/// UpdateCheck.Never on every column leaves them all out of the concurrency check. An
		/// update therefore overwrites the row without comparing the values originally read.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPreFormalisticaBndes", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdPreFormalisticaBndes
		{
			get
			{
				return this._IdPreFormalisticaBndes;
			}
			set
			{
				if ((this._IdPreFormalisticaBndes != value))
				{
					// The key cannot change while the PreFormalisticaBnde reference is loaded or
					// assigned, since key and reference would then disagree. In that state this
					// throws ForeignKeyReferenceAlreadyHasValueException, so move the document
					// through the PreFormalisticaBnde property instead.
					if (this._PreFormalisticaBnde.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPreFormalisticaBndes = value;
					this.SendPropertyChanged("IdPreFormalisticaBndes");
				}
			}
		}

        [Column(Storage = "_IdUsuarioQueAnexou", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int IdUsuarioQueAnexou
        {
            get
            {
                return this._IdUsuarioQueAnexou;
            }
            set
            {
                if ((this._IdUsuarioQueAnexou != value))
                {
                    // The uploader key follows the same rule. Once Usuario1 is loaded or assigned,
                    // change the user through Usuario1, not through this id.
                    if (this._Usuario1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUsuarioQueAnexou = value;
                    this.SendPropertyChanged("IdUsuarioQueAnexou");
                }
            }
        }
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAnexo", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdAnexo
		{
			get
			{
				return this._IdAnexo;
			}
			set
			{
				if ((this._IdAnexo != value))
				{
					if (this._Anexo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAnexo = value;
					this.SendPropertyChanged("IdAnexo");
				}
			}
		}

        [Column(Storage = "_IdUsuarioQueAnalisou", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> IdUsuarioQueAnalisou
        {
            get
            {
                return this._IdUsuarioQueAnalisou;
            }
            set
            {
                if ((this._IdUsuarioQueAnalisou != value))
                {
                    // This key is guarded by the Usuario reference, not Usuario1. Usuario maps
                    // IdUsuarioQueAnalisou and Usuario1 maps IdUsuarioQueAnexou, so mixing them up
                    // would move the wrong user.
                    if (this._Usuario.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdUsuarioQueAnalisou = value;
                    this.SendPropertyChanged("IdUsuarioQueAnalisou");
                }
            }
        }
		
		/// <summary>
		/// Nullable and unbounded in length, unlike Excecao.Parecer, which is required.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Parecer", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataDaAnalise", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataDaAnalise
		{
			get
			{
				return this._DataDaAnalise;
			}
			set
			{
				if ((this._DataDaAnalise != value))
				{
					this.SendPropertyChanging();
					this._DataDaAnalise = value;
					this.SendPropertyChanged("DataDaAnalise");
				}
			}
		}
		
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
		/// This is a required bit, and a new record starts with false until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Historico", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Historico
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_DocumentoDaFormalizacaoAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo.Entity;
				// The second test lets an assignment through even when both old and new value are
				// null. An untouched reference set to null still counts as assigned and still
				// resets the key.
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old Anexo's collection drops this
						// document. If a detach callback then assigns this property, it finds the
						// reference already null and returns without recursing.
						this._Anexo.Entity = null;
						previousValue.DocumentoDaFormalizacaoAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						// This document is added only after the reference points at the new Anexo.
						// If an attach callback then sets this property to the same value, the
						// change check makes it a no-op.
						value.DocumentoDaFormalizacaoAnexos.Add(this);
						this._IdAnexo = value.Id;
					}
					else
					{
						// With no Anexo the key falls back to 0, the int default, which is not a
						// loaded row's id.
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PreFormalisticaBnde_DocumentoDaFormalizacaoAnexo", Storage="_PreFormalisticaBnde", ThisKey="IdPreFormalisticaBndes", OtherKey="IdProposta", IsForeignKey=true)]
		public PreFormalisticaBnde PreFormalisticaBnde
		{
			get
			{
				return this._PreFormalisticaBnde.Entity;
			}
			set
			{
				PreFormalisticaBnde previousValue = this._PreFormalisticaBnde.Entity;
				if (((previousValue != value) 
							|| (this._PreFormalisticaBnde.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PreFormalisticaBnde.Entity = null;
						previousValue.DocumentoDaFormalizacaoAnexos.Remove(this);
					}
					this._PreFormalisticaBnde.Entity = value;
					if ((value != null))
					{
						value.DocumentoDaFormalizacaoAnexos.Add(this);
						// The key is copied from IdProposta, not Id, because the association's
						// OtherKey is IdProposta.
						this._IdPreFormalisticaBndes = value.IdProposta;
					}
					else
					{
						this._IdPreFormalisticaBndes = default(int);
					}
					this.SendPropertyChanged("PreFormalisticaBnde");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_DocumentoDaFormalizacaoAnexo", Storage="_Usuario", ThisKey="IdUsuarioQueAnalisou", OtherKey="Id", IsForeignKey=true)]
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
						// The reviewer's inverse list is DocumentoDaFormalizacaoAnexos and the
						// uploader's is DocumentoDaFormalizacaoAnexos1. A user who both attached
						// and reviewed a document appears in both.
						previousValue.DocumentoDaFormalizacaoAnexos.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.DocumentoDaFormalizacaoAnexos.Add(this);
						this._IdUsuarioQueAnalisou = value.Id;
					}
					else
					{
						// The reviewer column is nullable, so removing the reviewer leaves the key
						// null rather than 0.
						this._IdUsuarioQueAnalisou = default(Nullable<int>);
					}
					this.SendPropertyChanged("Usuario");
				}
			}
		}

        /// <summary>
        /// This is the second association to Usuario, for the uploader, so both it and the inverse
        /// collection carry the suffix 1.
        /// </summary>
        [Association(Name = "Usuario_DocumentoDaFormalizacaoAnexo1", Storage = "_Usuario1", ThisKey = "IdUsuarioQueAnexou", OtherKey = "Id", IsForeignKey = true)]
        public Usuario Usuario1
        {
            get
            {
                return this._Usuario1.Entity;
            }
            set
            {
                Usuario previousValue = this._Usuario1.Entity;
                if (((previousValue != value)
                            || (this._Usuario1.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Usuario1.Entity = null;
                        previousValue.DocumentoDaFormalizacaoAnexos1.Remove(this);
                    }
                    this._Usuario1.Entity = value;
                    if ((value != null))
                    {
                        value.DocumentoDaFormalizacaoAnexos1.Add(this);
                        this._IdUsuarioQueAnexou = value.Id;
                    }
                    else
                    {
                        this._IdUsuarioQueAnexou = default(int);
                    }
                    this.SendPropertyChanged("Usuario1");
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
	}
}
namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
	/// A business project with a name, a 14-character code and a deletion flag, owning its
	/// AnaliseSureg records.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Empreendimento")]
	public class Empreendimento : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private string _Codigo;
		
		private bool _Excluido;
		
		private EntitySet<AnaliseSureg> _AnaliseSuregs;
		public Empreendimento()
		{
			// The callbacks keep both ends in step. Adding an AnaliseSureg to this set points it
			// at this project, and removing one clears that reference.
			this._AnaliseSuregs = new EntitySet<AnaliseSureg>(new Action<AnaliseSureg>(this.attach_AnaliseSuregs), new Action<AnaliseSureg>(this.detach_AnaliseSuregs));
		}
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
		
		/// <summary>
		/// Required and at most 100 characters. Length is not checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nome", DbType="VarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// Required and at most 14 characters. Length is not checked here, only by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codigo", DbType="VarChar(14) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Codigo = value;
					this.SendPropertyChanged("Codigo");
				}
			}
		}
		
		/// <summary>
		/// This is a required bit, and a new project starts with false until set.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Excluido = value;
					this.SendPropertyChanged("Excluido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Empreendimento_AnaliseSureg", Storage="_AnaliseSuregs", ThisKey="Id", OtherKey="IdEmpreendimento")]
		public EntitySet<AnaliseSureg> AnaliseSuregs
		{
			get
			{
				return this._AnaliseSuregs;
			}
			set
			{
				// Assign replaces the contents, so dropped items run through detach and new ones
				// through attach.
				this._AnaliseSuregs.Assign(value);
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
		
		private void attach_AnaliseSuregs(AnaliseSureg entity)
		{
			// The parent reports a change before the child is edited, although none of its own
			// columns change.
			this.SendPropertyChanging();
			entity.Empreendimento = this;
		}
		
		private void detach_AnaliseSuregs(AnaliseSureg entity)
		{
			this.SendPropertyChanging();
			entity.Empreendimento = null;
		}
	}
}
namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
	/// A reseller company owning its sellers through the Vendedors set.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EmpresaDeRevenda")]
	public class EmpresaDeRevenda : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private EntitySet<Vendedor> _Vendedors;
		public EmpresaDeRevenda()
		{
			// Adding a Vendedor here sets its EmpresaDeRevenda to this company, and removing one
			// sets it to null.
			this._Vendedors = new EntitySet<Vendedor>(new Action<Vendedor>(this.attach_Vendedors), new Action<Vendedor>(this.detach_Vendedors));
		}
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
		
		/// <summary>
		/// Required and at most 50 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nome", DbType="VarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmpresaDeRevenda_Vendedor", Storage="_Vendedors", ThisKey="Id", OtherKey="IdEmpresaDeRevenda")]
		public EntitySet<Vendedor> Vendedors
		{
			get
			{
				return this._Vendedors;
			}
			set
			{
				this._Vendedors.Assign(value);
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
		
		private void attach_Vendedors(Vendedor entity)
		{
			this.SendPropertyChanging();
			entity.EmpresaDeRevenda = this;
		}
		
		private void detach_Vendedors(Vendedor entity)
		{
			this.SendPropertyChanging();
			entity.EmpresaDeRevenda = null;
		}
	}
}
namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
	/// Time one user spent on one proposal, from DataInicial to an optional DataFinal.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Esforco")]
	public class Esforco : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdUsuario;
		
		private int _IdProposta;
		
		private System.DateTime _DataInicial;
		
		private System.Nullable<System.DateTime> _DataFinal;
		
		private int _Local;
		
		private int _Versao;
		
		private EntityRef<Proposta> _Proposta;
		
		private EntityRef<Usuario> _Usuario;
		public Esforco()
		{
			this._Proposta = default(EntityRef<Proposta>);
			this._Usuario = default(EntityRef<Usuario>);
		}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUsuario", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Once the Usuario reference is loaded or assigned, change the user through
					// Usuario, not this id.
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
					// Once the Proposta reference is loaded or assigned, change the proposal
					// through Proposta, not this id.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataInicial", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataInicial
		{
			get
			{
				return this._DataInicial;
			}
			set
			{
				if ((this._DataInicial != value))
				{
					this.SendPropertyChanging();
					this._DataInicial = value;
					this.SendPropertyChanged("DataInicial");
				}
			}
		}
		
		/// <summary>
		/// Null while no end time is recorded. DataInicial, by contrast, is always required.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataFinal", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataFinal
		{
			get
			{
				return this._DataFinal;
			}
			set
			{
				if ((this._DataFinal != value))
				{
					this.SendPropertyChanging();
					this._DataFinal = value;
					this.SendPropertyChanged("DataFinal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Local", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Local
		{
			get
			{
				return this._Local;
			}
			set
			{
				if ((this._Local != value))
				{
					this.SendPropertyChanging();
					this._Local = value;
					this.SendPropertyChanged("Local");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_Esforco", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Esforcos.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						// The entry joins the proposal's Esforcos only after the reference is set,
						// so an attach callback sees no change.
						value.Esforcos.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Esforco", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Esforcos.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.Esforcos.Add(this);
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
	}
}
namespace TelroZa.Context
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
	/// An exception recorded for one member, keyed by the member's id, with a type, an opinion and
	/// an amount.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Excecao")]
	public class Excecao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAssociado;
		
		private string _TipoDeExcecao;
		
		private string _Parecer;
		
		private decimal _Valor;
		
		private EntityRef<Associado> _Associado;
		public Excecao()
		{
			this._Associado = default(EntityRef<Associado>);
		}
		/// <summary>
		/// The member id is both primary key and foreign key, so each Associado has at most one
		/// Excecao. It is not generated by the database and must be set before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAssociado", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdAssociado
		{
			get
			{
				return this._IdAssociado;
			}
			set
			{
				if ((this._IdAssociado != value))
				{
					// Once the Associado reference is loaded or assigned, change the member
					// through Associado, not this id.
					if (this._Associado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAssociado = value;
					this.SendPropertyChanged("IdAssociado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoDeExcecao", DbType="VarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string TipoDeExcecao
		{
			get
			{
				return this._TipoDeExcecao;
			}
			set
			{
				if ((this._TipoDeExcecao != value))
				{
					this.SendPropertyChanging();
					this._TipoDeExcecao = value;
					this.SendPropertyChanged("TipoDeExcecao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Parecer", DbType="VarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// The column keeps two decimal places, so an amount such as 12.345 cannot be held exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Valor", DbType="Decimal(18,2) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Valor = value;
					this.SendPropertyChanged("Valor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_Excecao", Storage="_Associado", ThisKey="IdAssociado", OtherKey="Id", IsForeignKey=true)]
		public Associado Associado
		{
			get
			{
				return this._Associado.Entity;
			}
			set
			{
				Associado previousValue = this._Associado.Entity;
				if (((previousValue != value) 
							|| (this._Associado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Associado.Entity = null;
						// In this one-to-one link the old member's single Excecao reference is
						// cleared instead of being removed from a collection. This side is nulled
						// first, so any write-back from that setter sees null and stops.
						previousValue.Excecao = null;
					}
					this._Associado.Entity = value;
					if ((value != null))
					{
						// Makes this record the member's Excecao, then copies the member's Id into
						// the key.
						value.Excecao = this;
						this._IdAssociado = value.Id;
					}
					else
					{
						// With no member the key becomes 0, which is also this record's primary
						// key value.
						this._IdAssociado = default(int);
					}
					this.SendPropertyChanged("Associado");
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
	}
}
