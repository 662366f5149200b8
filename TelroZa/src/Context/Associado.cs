/*
 * Maps rows of dbo.Associado to a LINQ to SQL entity and also exposes it as an IProdutor. Each
 * mapped setter raises PropertyChanging before storing a new value and PropertyChanged after,
 * skipping both when the value is unchanged. The two foreign keys, IdCidade and
 * IdUnidadeAtendimento, are mirrored by the Cidade and UnidadeAtendimento references, whose
 * setters keep the key and the other side's Associados collection in step. Six child collections
 * and the one-to-one Excecao point back here through IdAssociado, and the attach and detach
 * handlers set or clear each child's Associado as items enter or leave a collection.
 */
namespace TelroZa.Context {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using ParceiroRural.Domain.GerenciamentoDeArquivo;
	using DraleVel.Models;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Associado")]
	public class Associado : IProdutor, INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging call, so
		/// no arguments object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		private string _Nome;
		
		private string _ContaCorrente;
		
		private string _Documento;
		
		private int _IdUnidadeAtendimento;
		
		private string _Telefone;
		
		private System.Nullable<int> _IdCidade;
		
		private int _TipoDocumento;
		
		private System.DateTime _DataAtualizado;
		
		private string _Celular;
		
		private bool _GostariaDeReceberInformacoesViaSms;
		
		private string _Senha;
		
		private int _TipoDeAssinatura;
		
		private System.Nullable<System.DateTime> _DataDeNascimento;
		
		private EntitySet<Anexo> _Anexos;
		
		private EntitySet<Avalista> _Avalistas;
		
		private EntityRef<Excecao> _Excecao;
		
		private EntitySet<PrePropostaDoLojista> _PrePropostaDoLojistas;
		
		private EntitySet<Produtor> _Produtors;
		
		private EntitySet<Proposta> _Propostas;

		private EntitySet<RenovacaoSimplificada> _RenovacaoSimplificadas;
		
		private EntityRef<Cidade> _Cidade;

		private EntityRef<UnidadeAtendimento> _UnidadeAtendimento;

		/// <summary>
		/// Reads the Ids of the linked Produtor rows: no row gives 0, one row gives its Id, and
		/// more than one makes SingleOrDefault throw InvalidOperationException.
		/// </summary>
		int IProdutor.Id
		{
			get { return this.Produtors.Select(p => p.Id).SingleOrDefault(); }
		}

		/// <summary>
		/// Unlike IProdutor.Id, this returns the Associado's own key, and it is never null.
		/// </summary>
		int? IProdutor.IdAssociado
		{
			get { return Id; }
		}

		/// <summary>
		/// Has no Column attribute, so it is not read from or written to the table and raises no
		/// change events.
		/// </summary>
		public bool TemOutraProposta { get; set; }
		
		/// <summary>
		/// Each EntitySet is given this class's attach and detach handlers, which the set calls as
		/// items are added or removed; the single references start empty until loaded or assigned.
		/// </summary>
		public Associado()
		{
			this._Anexos = new EntitySet<Anexo>(new Action<Anexo>(this.attach_Anexos), new Action<Anexo>(this.detach_Anexos));
			this._Avalistas = new EntitySet<Avalista>(new Action<Avalista>(this.attach_Avalistas), new Action<Avalista>(this.detach_Avalistas));
			this._Excecao = default(EntityRef<Excecao>);
			this._PrePropostaDoLojistas = new EntitySet<PrePropostaDoLojista>(new Action<PrePropostaDoLojista>(this.attach_PrePropostaDoLojistas), new Action<PrePropostaDoLojista>(this.detach_PrePropostaDoLojistas));
			this._Produtors = new EntitySet<Produtor>(new Action<Produtor>(this.attach_Produtors), new Action<Produtor>(this.detach_Produtors));
			this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));
			this._RenovacaoSimplificadas = new EntitySet<RenovacaoSimplificada>(new Action<RenovacaoSimplificada>(this.attach_RenovacaoSimplificadas), new Action<RenovacaoSimplificada>(this.detach_RenovacaoSimplificadas));
			this._Cidade = default(EntityRef<Cidade>);
			this._UnidadeAtendimento = default(EntityRef<UnidadeAtendimento>);
		}

		/// <summary>
		/// The database assigns the identity on insert and AutoSync.OnInsert copies it back here
		/// after submit. UpdateCheck.Never, used on every column of this class, keeps the columns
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as required in the mapping; the setter itself accepts
		/// null without complaint.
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
				if ((this._Nome != value))
				{
					this.SendPropertyChanging();
					this._Nome = value;
					this.SendPropertyChanged("Nome");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ContaCorrente", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Documento", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUnidadeAtendimento", DbType="Int NOT NULL")]
		public int IdUnidadeAtendimento
		{
			get
			{
				return this._IdUnidadeAtendimento;
			}
			set
			{
				if ((this._IdUnidadeAtendimento != value))
				{
					// After UnidadeAtendimento has been loaded or assigned, the raw key can no
					// longer be changed here; set the UnidadeAtendimento property instead, which
					// rewrites this key itself.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Telefone", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string Telefone
		{
			get
			{
				return this._Telefone;
			}
			set
			{
				if ((this._Telefone != value))
				{
					this.SendPropertyChanging();
					this._Telefone = value;
					this.SendPropertyChanged("Telefone");
				}
			}
		}
		
		/// <summary>
		/// Nullable, so an Associado may have no city; this matches the optional Cidade reference
		/// below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdCidade", DbType="Int")]
		public System.Nullable<int> IdCidade
		{
			get
			{
				return this._IdCidade;
			}
			set
			{
				if ((this._IdCidade != value))
				{
					// Same guard as IdUnidadeAtendimento: once Cidade is loaded or assigned,
					// change the city through the Cidade property.
					if (this._Cidade.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCidade = value;
					this.SendPropertyChanged("IdCidade");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TipoDocumento", DbType="Int NOT NULL")]
		public int TipoDocumento
		{
			get
			{
				return this._TipoDocumento;
			}
			set
			{
				if ((this._TipoDocumento != value))
				{
					this.SendPropertyChanging();
					this._TipoDocumento = value;
					this.SendPropertyChanged("TipoDocumento");
				}
			}
		}

		/// <summary>
		/// Non-nullable in both the type and the column, so an object that never sets it holds
		/// DateTime.MinValue, which lies below the range a SQL Server DateTime column accepts; set
		/// it before submitting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataAtualizado", DbType="DateTime NOT NULL")]
		public System.DateTime DataAtualizado
		{
			get
			{
				return this._DataAtualizado;
			}
			set
			{
				if ((this._DataAtualizado != value))
				{
					this.SendPropertyChanging();
					this._DataAtualizado = value;
					this.SendPropertyChanged("DataAtualizado");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Celular", DbType="VarChar(20)")]
		public string Celular
		{
			get
			{
				return this._Celular;
			}
			set
			{
				if ((this._Celular != value))
				{
					this.SendPropertyChanging();
					this._Celular = value;
					this.SendPropertyChanged("Celular");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_GostariaDeReceberInformacoesViaSms", DbType="Bit NOT NULL")]
		public bool GostariaDeReceberInformacoesViaSms
		{
			get
			{
				return this._GostariaDeReceberInformacoesViaSms;
			}
			set
			{
				if ((this._GostariaDeReceberInformacoesViaSms != value))
				{
					this.SendPropertyChanging();
					this._GostariaDeReceberInformacoesViaSms = value;
					this.SendPropertyChanged("GostariaDeReceberInformacoesViaSms");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Senha", DbType="VarChar(512)")]
		public string Senha
		{
			get
			{
				return this._Senha;
			}
			set
			{
				if ((this._Senha != value))
				{
					this.SendPropertyChanging();
					this._Senha = value;
					this.SendPropertyChanged("Senha");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TipoDeAssinatura", DbType="Int NOT NULL")]
		public int TipoDeAssinatura
		{
			get
			{
				return this._TipoDeAssinatura;
			}
			set
			{
				if ((this._TipoDeAssinatura != value))
				{
					this.SendPropertyChanging();
					this._TipoDeAssinatura = value;
					this.SendPropertyChanged("TipoDeAssinatura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeNascimento", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataDeNascimento
		{
			get
			{
				return this._DataDeNascimento;
			}
			set
			{
				if ((this._DataDeNascimento != value))
				{
					this.SendPropertyChanging();
					this._DataDeNascimento = value;
					this.SendPropertyChanged("DataDeNascimento");
				}
			}
		}
		
		/// <summary>
		/// Children match on their IdAssociado equal to this Id. The setter calls Assign, which
		/// replaces the set's contents instead of the set object, so the attach and detach handlers
		/// still run.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_Anexo", Storage="_Anexos", ThisKey="Id", OtherKey="IdAssociado")]
		public EntitySet<Anexo> Anexos
		{
			get
			{
				return this._Anexos;
			}
			set
			{
				this._Anexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_Avalista", Storage="_Avalistas", ThisKey="Id", OtherKey="IdAssociado")]
		public EntitySet<Avalista> Avalistas
		{
			get
			{
				return this._Avalistas;
			}
			set
			{
				this._Avalistas.Assign(value);
			}
		}

		/// <summary>
		/// One-to-one and not a foreign key on this side, so the setter only links the two objects
		/// and never changes Id; the key lives in Excecao.IdAssociado.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_Excecao", Storage="_Excecao", ThisKey="Id", OtherKey="IdAssociado", IsUnique=true, IsForeignKey=false)]
		public Excecao Excecao
		{
			get
			{
				return this._Excecao.Entity;
			}
			set
			{
				Excecao previousValue = this._Excecao.Entity;
				// Also proceeds when nothing has been loaded or assigned yet, even for the same
				// value, so the first assignment marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Excecao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old Excecao is unlinked, so if that
						// object's setter calls back here it finds nothing left to remove.
						this._Excecao.Entity = null;
						previousValue.Associado = null;
					}
					this._Excecao.Entity = value;
					if ((value != null))
					{
						value.Associado = this;
					}
					this.SendPropertyChanged("Excecao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_PrePropostaDoLojista", Storage="_PrePropostaDoLojistas", ThisKey="Id", OtherKey="IdAssociado")]
		public EntitySet<PrePropostaDoLojista> PrePropostaDoLojistas
		{
			get
			{
				return this._PrePropostaDoLojistas;
			}
			set
			{
				this._PrePropostaDoLojistas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_Produtor", Storage="_Produtors", ThisKey="Id", OtherKey="IdAssociado")]
		public EntitySet<Produtor> Produtors
		{
			get
			{
				return this._Produtors;
			}
			set
			{
				this._Produtors.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_Proposta", Storage="_Propostas", ThisKey="Id", OtherKey="IdAssociado")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_RenovacaoSimplificada", Storage="_RenovacaoSimplificadas", ThisKey="Id", OtherKey="IdAssociado")]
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
		/// For a Cidade with Id 42, assigning it sets IdCidade to 42 and adds this Associado to
		/// that city's Associados; assigning null sets IdCidade to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cidade_Associado", Storage="_Cidade", ThisKey="IdCidade", OtherKey="Id", IsForeignKey=true)]
		public Cidade Cidade
		{
			get
			{
				return this._Cidade.Entity;
			}
			set
			{
				Cidade previousValue = this._Cidade.Entity;
				// Entering only when the value differs, or when nothing is loaded yet, avoids
				// raising events and touching collections on a repeated assignment.
				if (((previousValue != value) 
							|| (this._Cidade.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Cidade.Entity = null;
						// Removing this object from the old city's collection keeps it from being
						// listed under two cities at once.
						previousValue.Associados.Remove(this);
					}
					// Stored before the Add below, so any callback from the city's collection
					// already finds the new city in place.
					this._Cidade.Entity = value;
					if ((value != null))
					{
						value.Associados.Add(this);
						this._IdCidade = value.Id;
					}
					else
					{
						this._IdCidade = default(Nullable<int>);
					}
					this.SendPropertyChanged("Cidade");
				}
			}
		}

		/// <summary>
		/// Same pattern as Cidade, but the key is a non-nullable int: assigning null sets
		/// IdUnidadeAtendimento to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UnidadeAtendimento_Associado", Storage="_UnidadeAtendimento", ThisKey="IdUnidadeAtendimento", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Associados.Remove(this);
					}
					this._UnidadeAtendimento.Entity = value;
					if ((value != null))
					{
						value.Associados.Add(this);
						this._IdUnidadeAtendimento = value.Id;
					}
					else
					{
						this._IdUnidadeAtendimento = default(int);
					}
					this.SendPropertyChanged("UnidadeAtendimento");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every mapped field changes, so the change tracker can keep the original
		/// values it compares against at submit.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the new value is stored, with the property's name, so listeners read the
		/// updated value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		#region Attachment handlers
		/// <summary>
		/// Runs when an Anexo is added to Anexos, including through Assign; it raises
		/// PropertyChanging here and points the child's Associado at this object.
		/// </summary>
		private void attach_Anexos(Anexo entity)
		{
			this.SendPropertyChanging();
			entity.Associado = this;
		}
		
		/// <summary>
		/// Runs when an Anexo is removed from Anexos and clears that child's Associado reference.
		/// </summary>
		private void detach_Anexos(Anexo entity)
		{
			this.SendPropertyChanging();
			entity.Associado = null;
		}
		
		/// <summary>
		/// Same pairing as the Anexos handlers, applied to Avalistas.
		/// </summary>
		private void attach_Avalistas(Avalista entity)
		{
			this.SendPropertyChanging();
			entity.Associado = this;
		}
		
		private void detach_Avalistas(Avalista entity)
		{
			this.SendPropertyChanging();
			entity.Associado = null;
		}
		
		private void attach_PrePropostaDoLojistas(PrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Associado = this;
		}
		
		private void detach_PrePropostaDoLojistas(PrePropostaDoLojista entity)
		{
			this.SendPropertyChanging();
			entity.Associado = null;
		}
		
		/// <summary>
		/// Produtors uses the same handlers; the Ids read by IProdutor.Id come from the items this
		/// set holds.
		/// </summary>
		private void attach_Produtors(Produtor entity)
		{
			this.SendPropertyChanging();
			entity.Associado = this;
		}
		
		private void detach_Produtors(Produtor entity)
		{
			this.SendPropertyChanging();
			entity.Associado = null;
		}
		
		private void attach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.Associado = this;
		}
		
		private void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.Associado = null;
		}

		private void attach_RenovacaoSimplificadas(RenovacaoSimplificada entity)
		{
			this.SendPropertyChanging();
			entity.Associado = this;
		}
		
		/// <summary>
		/// The last pair follows the same rule as the others: attach sets the child's Associado to
		/// this object, detach sets it to null.
		/// </summary>
		private void detach_RenovacaoSimplificadas(RenovacaoSimplificada entity)
		{
			this.SendPropertyChanging();
			entity.Associado = null;
		}
		#endregion
	}
}
