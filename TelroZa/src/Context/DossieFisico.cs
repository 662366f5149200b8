/*
 * Maps one row of dbo.DossieFisico through LINQ to SQL attributes and adds a few workflow helpers
 * on top of the mapped columns. Each row is one version of a physical dossier for a Kit.
 * IdVersaoAnterior links a newer row to the row it replaces, and the DossieFisicos set holds the
 * rows that point back at this one. Five Colaborador references record who filled in the sending,
 * who reported the sending, who reported receipt, who checked and who closed the check, each tied
 * to its own key column. Key setters and reference setters keep each key in step with its loaded
 * object, and every real change raises PropertyChanging before and PropertyChanged after, so a
 * DataContext can track edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using TelroZa.Models.Entidades;
using PrivatraUtil3.Linq;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using PrivatraUtil3.Conversores;
using PrivatraUtil3.Documentos;
using PrivatraUtil3.Web;
using System.Web;

namespace TelroZa.Context
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DossieFisico")]
	public class DossieFisico : IEntity, TelroZa.Models.Entidades.IEntidadeVersionada, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every PropertyChanging raise shares this instance, so listeners always get an empty
		/// property name and can't tell which member is about to change; only PropertyChanged
		/// carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _Versao;
		
		/// <summary>
		/// Null when this row has no earlier version; otherwise it holds the Id of the row this
		/// version supersedes.
		/// </summary>
		private System.Nullable<int> _IdVersaoAnterior;
		
		private int _IdKit;
		
		private int _IdColaboradorPreencheuEnvio;
		
		private System.DateTime _DataPreenchimentoEnvio;
		
		private System.DateTime _DataEnvio;
		
		private string _ObservacoesEnvio;
		
		private System.Nullable<int> _IdColaboradorInformouEnvio;
		
		private System.Nullable<System.DateTime> _DataEnvioInformado;
		
		private System.Nullable<int> _IdColaboradorInformouRecebimento;
		
		private System.Nullable<System.DateTime> _DataRecebimentoInformado;
		
		private System.Nullable<int> _IdColaboradorConferiu;
		
		private System.Nullable<System.DateTime> _DataConferencia;
		
		private string _ParecerConferencia;
		
		private System.Nullable<int> _IdColaboradorFinalizouConferencia;
		
		private System.Nullable<System.DateTime> _DataFinalizacaoConferencia;

		/// <summary>
		/// Holds the rows whose IdVersaoAnterior equals this Id, that is, the versions built on top
		/// of this one.
		/// </summary>
		private EntitySet<DossieFisico> _DossieFisicos;

		/// <summary>
		/// These back the five Colaborador associations. The ColaboradorQue... aliases map them in
		/// order: 0 filled in the sending, 1 reported the sending, 2 reported receipt, 3 checked, 4
		/// finalized the check.
		/// </summary>
		private EntityRef<Colaborador> _Colaborador;

		private EntityRef<Colaborador> _Colaborador1;

		private EntityRef<Colaborador> _Colaborador2;

		private EntityRef<Colaborador> _Colaborador3;

		private EntityRef<Colaborador> _Colaborador4;

		/// <summary>
		/// Holds the previous version that this row points at through IdVersaoAnterior.
		/// </summary>
		private EntityRef<DossieFisico> _DossieFisico1;

		private EntityRef<Kit> _Kit;
		
		/// <summary>
		/// Stores Usuario.Id as the Colaborador key and stamps the time from the local clock. The
		/// id goes through the IdColaboradorConferiu setter, so the call throws
		/// ForeignKeyReferenceAlreadyHasValueException if Colaborador3 is already loaded or
		/// assigned and the id differs. A null usuario throws NullReferenceException.
		/// DataFinalizacaoConferencia is left untouched, so Conferido stays false after this call.
		/// </summary>
		public void AtualizarConferencia(Usuario usuarioQueConferiu)
		{
			IdColaboradorConferiu = usuarioQueConferiu.Id;
			DataConferencia = System.DateTime.Now;
		}
		
		/// <summary>
		/// Runs the one-argument overload first and then stores the opinion. A null parecer
		/// replaces any earlier text with null.
		/// </summary>
		public void AtualizarConferencia(Usuario usuarioQueConferiu, string parecer)
		{
			AtualizarConferencia(usuarioQueConferiu);
			ParecerConferencia = parecer;
		}
		
		/// <summary>
		/// Closes the check, and Conferido returns true from then on. The same key-setter rule as
		/// in AtualizarConferencia applies, here to Colaborador4.
		/// </summary>
		public void AtualizarFinalizacaoConferencia(Usuario usuarioQueFinalizouConferencia)
		{
			IdColaboradorFinalizouConferencia = usuarioQueFinalizouConferencia.Id;
			DataFinalizacaoConferencia = System.DateTime.Now;
		}
		
		/// <summary>
		/// True only once DataFinalizacaoConferencia holds a value; a recorded DataConferencia
		/// alone doesn't count.
		/// </summary>
		public bool Conferido
		{
			get { return DataFinalizacaoConferencia.HasValue; }
		}
		
		public bool Devolvido
		{
			// Counts as returned once any newer version names this row as its previous one, or
			// while the kit's proposal has the DossieFisicoDevolvidoParaCorrecoes status. Reading this may load
			// the versions set and the Kit and Proposta references. A null Kit throws
			// NullReferenceException.
			get { return DossieFisicos.Any() || 
				Kit.Proposta.Status == (int)ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.DossieFisicoDevolvidoParaCorrecoes; }
		}
		
		/// <summary>
		/// These are readable aliases for the numbered references. Reading one returns the loaded
		/// Colaborador, which may mean a deferred load from the database.
		/// </summary>
		public Colaborador ColaboradorQuePreencheuOEnvio
		{
			get	{ return this.Colaborador; }
		}
		
		public Colaborador ColaboradorQueInformouOEnvio
		{
			get	{ return this.Colaborador1; }
		}
		
		public Colaborador ColaboradorQueInformouORecebimento
		{
			get	{ return this.Colaborador2; }
		}
		
		public Colaborador ColaboradorQueConferiu
		{
			get { return this.Colaborador3; }
		}
		
		public Colaborador ColaboradorQueFinalizouConferencia
		{
			get { return this.Colaborador4; }
		}

		/// <summary>
		/// The versions set is built with attach and detach callbacks, so adding or removing a
		/// child row also rewrites that child's DossieFisico1. The references start unloaded, so
		/// the first assignment to any of them always runs its setter body.
		/// </summary>
		public DossieFisico()
		{
			this._DossieFisicos = new EntitySet<DossieFisico>(new Action<DossieFisico>(this.attach_DossieFisicos), new Action<DossieFisico>(this.detach_DossieFisicos));
			this._Colaborador = default(EntityRef<Colaborador>);
			this._Colaborador1 = default(EntityRef<Colaborador>);
			this._Colaborador2 = default(EntityRef<Colaborador>);
			this._Colaborador3 = default(EntityRef<Colaborador>);
			this._Colaborador4 = default(EntityRef<Colaborador>);
			this._DossieFisico1 = default(EntityRef<DossieFisico>);
			this._Kit = default(EntityRef<Kit>);
		}
		
		/// <summary>
		/// The database assigns this identity value on insert and AutoSync copies it back. Until
		/// SubmitChanges, a new row reads 0.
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
				// Only a real change raises the two events, so assigning the current value leaves
				// the row unmarked.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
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
		
		/// <summary>
		/// The database column is a nullable int, so any version can be saved with or without a
		/// predecessor.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdVersaoAnterior", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdVersaoAnterior
		{
			get
			{
				return this._IdVersaoAnterior;
			}
			set
			{
				if ((this._IdVersaoAnterior != value))
				{
					// Once DossieFisico1 is loaded or assigned, the raw key is locked; set
					// DossieFisico1 instead so both sides of the version link move together.
					// Assigning an equal value still passes, because the equality test comes
					// first.
					if (this._DossieFisico1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdVersaoAnterior = value;
					this.SendPropertyChanged("IdVersaoAnterior");
				}
			}
		}
		
		/// <summary>
		/// IdKit holds the Kit's IdProposta rather than a separate kit id. It locks the same way
		/// once Kit is loaded or assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdKit", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdKit
		{
			get
			{
				return this._IdKit;
			}
			set
			{
				if ((this._IdKit != value))
				{
					if (this._Kit.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdKit = value;
					this.SendPropertyChanged("IdKit");
				}
			}
		}
		
		/// <summary>
		/// This key is required, so clearing Colaborador writes 0 here rather than null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorPreencheuEnvio", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdColaboradorPreencheuEnvio
		{
			get
			{
				return this._IdColaboradorPreencheuEnvio;
			}
			set
			{
				if ((this._IdColaboradorPreencheuEnvio != value))
				{
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorPreencheuEnvio = value;
					this.SendPropertyChanged("IdColaboradorPreencheuEnvio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataPreenchimentoEnvio", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataPreenchimentoEnvio
		{
			get
			{
				return this._DataPreenchimentoEnvio;
			}
			set
			{
				if ((this._DataPreenchimentoEnvio != value))
				{
					this.SendPropertyChanging();
					this._DataPreenchimentoEnvio = value;
					this.SendPropertyChanged("DataPreenchimentoEnvio");
				}
			}
		}
		
		/// <summary>
		/// Mapped to a SQL Date, so any time of day is dropped when saved. DataPreenchimentoEnvio
		/// keeps the full DateTime.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataEnvio", DbType="Date NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataEnvio
		{
			get
			{
				return this._DataEnvio;
			}
			set
			{
				if ((this._DataEnvio != value))
				{
					this.SendPropertyChanging();
					this._DataEnvio = value;
					this.SendPropertyChanged("DataEnvio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObservacoesEnvio", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ObservacoesEnvio
		{
			get
			{
				return this._ObservacoesEnvio;
			}
			set
			{
				if ((this._ObservacoesEnvio != value))
				{
					this.SendPropertyChanging();
					this._ObservacoesEnvio = value;
					this.SendPropertyChanged("ObservacoesEnvio");
				}
			}
		}
		
		/// <summary>
		/// The nullable keys and dates from here on stay null until that step of the workflow is
		/// recorded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorInformouEnvio", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdColaboradorInformouEnvio
		{
			get
			{
				return this._IdColaboradorInformouEnvio;
			}
			set
			{
				if ((this._IdColaboradorInformouEnvio != value))
				{
					if (this._Colaborador1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorInformouEnvio = value;
					this.SendPropertyChanged("IdColaboradorInformouEnvio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataEnvioInformado", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataEnvioInformado
		{
			get
			{
				return this._DataEnvioInformado;
			}
			set
			{
				if ((this._DataEnvioInformado != value))
				{
					this.SendPropertyChanging();
					this._DataEnvioInformado = value;
					this.SendPropertyChanged("DataEnvioInformado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorInformouRecebimento", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdColaboradorInformouRecebimento
		{
			get
			{
				return this._IdColaboradorInformouRecebimento;
			}
			set
			{
				if ((this._IdColaboradorInformouRecebimento != value))
				{
					if (this._Colaborador2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorInformouRecebimento = value;
					this.SendPropertyChanged("IdColaboradorInformouRecebimento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataRecebimentoInformado", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataRecebimentoInformado
		{
			get
			{
				return this._DataRecebimentoInformado;
			}
			set
			{
				if ((this._DataRecebimentoInformado != value))
				{
					this.SendPropertyChanging();
					this._DataRecebimentoInformado = value;
					this.SendPropertyChanged("DataRecebimentoInformado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorConferiu", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdColaboradorConferiu
		{
			get
			{
				return this._IdColaboradorConferiu;
			}
			set
			{
				if ((this._IdColaboradorConferiu != value))
				{
					if (this._Colaborador3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorConferiu = value;
					this.SendPropertyChanged("IdColaboradorConferiu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataConferencia", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataConferencia
		{
			get
			{
				return this._DataConferencia;
			}
			set
			{
				if ((this._DataConferencia != value))
				{
					this.SendPropertyChanging();
					this._DataConferencia = value;
					this.SendPropertyChanged("DataConferencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParecerConferencia", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ParecerConferencia
		{
			get
			{
				return this._ParecerConferencia;
			}
			set
			{
				if ((this._ParecerConferencia != value))
				{
					this.SendPropertyChanging();
					this._ParecerConferencia = value;
					this.SendPropertyChanged("ParecerConferencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorFinalizouConferencia", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdColaboradorFinalizouConferencia
		{
			get
			{
				return this._IdColaboradorFinalizouConferencia;
			}
			set
			{
				if ((this._IdColaboradorFinalizouConferencia != value))
				{
					if (this._Colaborador4.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorFinalizouConferencia = value;
					this.SendPropertyChanged("IdColaboradorFinalizouConferencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataFinalizacaoConferencia", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataFinalizacaoConferencia
		{
			get
			{
				return this._DataFinalizacaoConferencia;
			}
			set
			{
				if ((this._DataFinalizacaoConferencia != value))
				{
					this.SendPropertyChanging();
					this._DataFinalizacaoConferencia = value;
					this.SendPropertyChanged("DataFinalizacaoConferencia");
				}
			}
		}

		/// <summary>
		/// This is the reverse side of the version link: this Id is matched against other rows'
		/// IdVersaoAnterior. Assign replaces the contents and runs detach for each removed row and
		/// attach for each added one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DossieFisico_DossieFisico", Storage="_DossieFisicos", ThisKey="Id", OtherKey="IdVersaoAnterior")]
		public EntitySet<DossieFisico> DossieFisicos
		{
			get
			{
				return this._DossieFisicos;
			}
			set
			{
				this._DossieFisicos.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DossieFisico", Storage="_Colaborador", ThisKey="IdColaboradorPreencheuEnvio", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador
		{
			get
			{
				return this._Colaborador.Entity;
			}
			set
			{
				// The condition also passes when the reference was never loaded, so the first
				// assignment, even of null, marks it assigned and locks
				// IdColaboradorPreencheuEnvio. The old entity is cleared before Remove, and the
				// new one is stored before Add. That way, a collection callback that sets this
				// property back finds it already equal and stops. The key is copied from
				// IdUsuario, and null writes 0.
				Colaborador previousValue = this._Colaborador.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador.Entity = null;
						previousValue.DossieFisicos.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.DossieFisicos.Add(this);
						this._IdColaboradorPreencheuEnvio = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorPreencheuEnvio = default(int);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DossieFisico1", Storage="_Colaborador1", ThisKey="IdColaboradorInformouEnvio", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador1
		{
			get
			{
				return this._Colaborador1.Entity;
			}
			set
			{
				// This follows the same pattern as Colaborador, using the Colaborador's
				// DossieFisicos1 set. Clearing writes null to the nullable key.
				Colaborador previousValue = this._Colaborador1.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador1.Entity = null;
						previousValue.DossieFisicos1.Remove(this);
					}
					this._Colaborador1.Entity = value;
					if ((value != null))
					{
						value.DossieFisicos1.Add(this);
						this._IdColaboradorInformouEnvio = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorInformouEnvio = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DossieFisico2", Storage="_Colaborador2", ThisKey="IdColaboradorInformouRecebimento", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador2
		{
			get
			{
				return this._Colaborador2.Entity;
			}
			set
			{
				// Same pattern again, this time on DossieFisicos2 and
				// IdColaboradorInformouRecebimento.
				Colaborador previousValue = this._Colaborador2.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador2.Entity = null;
						previousValue.DossieFisicos2.Remove(this);
					}
					this._Colaborador2.Entity = value;
					if ((value != null))
					{
						value.DossieFisicos2.Add(this);
						this._IdColaboradorInformouRecebimento = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorInformouRecebimento = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DossieFisico3", Storage="_Colaborador3", ThisKey="IdColaboradorConferiu", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador3
		{
			get
			{
				return this._Colaborador3.Entity;
			}
			set
			{
				// Same pattern on DossieFisicos3. Assigning a Colaborador here is what later
				// blocks AtualizarConferencia from changing the key.
				Colaborador previousValue = this._Colaborador3.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador3.Entity = null;
						previousValue.DossieFisicos3.Remove(this);
					}
					this._Colaborador3.Entity = value;
					if ((value != null))
					{
						value.DossieFisicos3.Add(this);
						this._IdColaboradorConferiu = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorConferiu = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_DossieFisico4", Storage="_Colaborador4", ThisKey="IdColaboradorFinalizouConferencia", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador4
		{
			get
			{
				return this._Colaborador4.Entity;
			}
			set
			{
				// Same pattern on DossieFisicos4, tied to IdColaboradorFinalizouConferencia.
				Colaborador previousValue = this._Colaborador4.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador4.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador4.Entity = null;
						previousValue.DossieFisicos4.Remove(this);
					}
					this._Colaborador4.Entity = value;
					if ((value != null))
					{
						value.DossieFisicos4.Add(this);
						this._IdColaboradorFinalizouConferencia = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorFinalizouConferencia = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DossieFisico_DossieFisico", Storage="_DossieFisico1", ThisKey="IdVersaoAnterior", OtherKey="Id", IsForeignKey=true)]
		public DossieFisico DossieFisico1
		{
			get
			{
				return this._DossieFisico1.Entity;
			}
			set
			{
				// Example: B moves from previous version A to C. B's Entity is nulled, and
				// A.DossieFisicos.Remove(B) calls A's detach_DossieFisicos, which sets
				// B.DossieFisico1 to null. That nested call sees null equal to null on a loaded
				// reference and does nothing. Entity then becomes C, and C.DossieFisicos.Add(B)
				// calls attach, which sets B.DossieFisico1 to C and again stops. Finally,
				// IdVersaoAnterior takes C.Id.
				DossieFisico previousValue = this._DossieFisico1.Entity;
				if (((previousValue != value) 
							|| (this._DossieFisico1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DossieFisico1.Entity = null;
						previousValue.DossieFisicos.Remove(this);
					}
					this._DossieFisico1.Entity = value;
					if ((value != null))
					{
						value.DossieFisicos.Add(this);
						this._IdVersaoAnterior = value.Id;
					}
					else
					{
						this._IdVersaoAnterior = default(Nullable<int>);
					}
					this.SendPropertyChanged("DossieFisico1");
				}
			}
		}
		
		/// <summary>
		/// Joins IdKit to Kit.IdProposta. Clearing the Kit writes 0 to the required IdKit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Kit_DossieFisico", Storage="_Kit", ThisKey="IdKit", OtherKey="IdProposta", IsForeignKey=true)]
		public Kit Kit
		{
			get
			{
				return this._Kit.Entity;
			}
			set
			{
				Kit previousValue = this._Kit.Entity;
				if (((previousValue != value) 
							|| (this._Kit.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Kit.Entity = null;
						previousValue.DossieFisicos.Remove(this);
					}
					this._Kit.Entity = value;
					if ((value != null))
					{
						value.DossieFisicos.Add(this);
						this._IdKit = value.IdProposta;
					}
					else
					{
						this._IdKit = default(int);
					}
					this.SendPropertyChanged("Kit");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each change with the shared empty-name args. A tracking DataContext
		/// listens here to keep the original values before the row is modified.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args on every call, carrying the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the versions set when a row is added. The call makes this row the child's
		/// previous version through the child's DossieFisico1 setter, which also writes the child's
		/// IdVersaoAnterior.
		/// </summary>
		private void attach_DossieFisicos(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.DossieFisico1 = this;
		}
		
		/// <summary>
		/// Called when a row leaves the versions set. Clearing the child's DossieFisico1 sets its
		/// IdVersaoAnterior to null.
		/// </summary>
		private void detach_DossieFisicos(DossieFisico entity)
		{
			this.SendPropertyChanging();
			entity.DossieFisico1 = null;
		}
	}
}
