using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace TelroZa.Context
{
	using DraleVel.Models;

	/// <summary>
	/// Withdrawal request for a Proagro, keyed by the Proagro's own id and owning its attachment
	/// links. The Colaborador link is optional.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroSolicitacaoDesistencia")]
	public class ProagroSolicitacaoDesistencia : DraleVel.Models.IProagroSolicitacaoDesistencia, DraleVel.Models.IObjetoComAnexos, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdProagro;
		
		private System.Nullable<int> _IdColaborador;
		
		private System.DateTime _DataCriacao;
		
		private System.Nullable<System.DateTime> _DataSolicitacao;
		
		private System.Nullable<System.DateTime> _DataCancelado;
		
		private EntitySet<ProagroSolicitacaoDesistenciaAnexo> _ProagroSolicitacaoDesistenciaAnexos;
		
		private EntityRef<Colaborador> _Colaborador;

		private EntityRef<Proagro> _Proagro;

		/// <summary>
		/// Exposes the live attachment set through the shared interface, so later adds and removes
		/// show through it.
		/// </summary>
		System.Collections.Generic.IEnumerable<IVinculoAnexo> IObjetoComAnexos.Anexos => ProagroSolicitacaoDesistenciaAnexos;

		public ProagroSolicitacaoDesistencia()
		{
			// Both handlers are bound here so every add or remove on the set keeps the child's
			// back reference and key in step.
			this._ProagroSolicitacaoDesistenciaAnexos = new EntitySet<ProagroSolicitacaoDesistenciaAnexo>(new Action<ProagroSolicitacaoDesistenciaAnexo>(this.attach_ProagroSolicitacaoDesistenciaAnexos), new Action<ProagroSolicitacaoDesistenciaAnexo>(this.detach_ProagroSolicitacaoDesistenciaAnexos));
			// A default EntityRef is unloaded, which lets the first assignment through the setter
			// even when the value matches.
			this._Colaborador = default(EntityRef<Colaborador>);
			this._Proagro = default(EntityRef<Proagro>);
		}
		
		/// <summary>
		/// With UpdateCheck.Never on every column, an update finds the row by primary key alone and
		/// compares no original values. A later save therefore overwrites columns changed elsewhere
		/// since loading.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProagro", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdProagro
		{
			get
			{
				return this._IdProagro;
			}
			set
			{
				if ((this._IdProagro != value))
				{
					// Once the Proagro reference has been loaded or assigned, the key cannot be
					// written directly. Change it by assigning Proagro, which rewrites the key
					// itself. The guard only fires when the value actually differs.
					if (this._Proagro.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Changing is raised before the field is written so a listener can capture the
					// original value. Changed follows with the property name.
					this.SendPropertyChanging();
					this._IdProagro = value;
					this.SendPropertyChanged("IdProagro");
				}
			}
		}
		
		/// <summary>Id do colaborador que realizou a solicitação</summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaborador", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdColaborador
		{
			get
			{
				return this._IdColaborador;
			}
			set
			{
				if ((this._IdColaborador != value))
				{
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaborador = value;
					this.SendPropertyChanged("IdColaborador");
				}
			}
		}
		
		
		/// <summary>Data de criação do registro</summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataCriacao", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataCriacao
		{
			get
			{
				return this._DataCriacao;
			}
			set
			{
				// Assigning the same value raises no events, so the entity is not reported as
				// changed.
				if ((this._DataCriacao != value))
				{
					this.SendPropertyChanging();
					this._DataCriacao = value;
					this.SendPropertyChanged("DataCriacao");
				}
			}
		}
		
		/// <summary>Data em que a solicitação foi realizada</summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSolicitacao", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataSolicitacao
		{
			get
			{
				return this._DataSolicitacao;
			}
			set
			{
				if ((this._DataSolicitacao != value))
				{
					this.SendPropertyChanging();
					this._DataSolicitacao = value;
					this.SendPropertyChanged("DataSolicitacao");
				}
			}
		}
		
		/// <summary>Data em que o benefício foi cancelado</summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataCancelado", DbType="Date", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataCancelado
		{
			get
			{
				return this._DataCancelado;
			}
			set
			{
				// The column is a Date, so any time part assigned here is dropped on save and
				// reads back as midnight. Two values on the same day can differ here but match in
				// the table.
				if ((this._DataCancelado != value))
				{
					this.SendPropertyChanging();
					this._DataCancelado = value;
					this.SendPropertyChanged("DataCancelado");
				}
			}
		}

		/// <summary>Todos os anexos das análises de desistência econômica</summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroSolicitacaoDesistencia_ProagroSolicitacaoDesistenciaAnexo", Storage="_ProagroSolicitacaoDesistenciaAnexos", ThisKey="IdProagro", OtherKey="IdProagroSolicitacaoDesistencia")]
		public EntitySet<ProagroSolicitacaoDesistenciaAnexo> ProagroSolicitacaoDesistenciaAnexos
		{
			get
			{
				return this._ProagroSolicitacaoDesistenciaAnexos;
			}
			set
			{
				// Assign replaces the contents of the existing set, not the set itself. The attach
				// and detach handlers therefore still run for each item moved in or out.
				this._ProagroSolicitacaoDesistenciaAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroSolicitacaoDesistencia", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey = true)]
		public Colaborador Colaborador
		{
			get
			{
				return this._Colaborador.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador.Entity;
				// The body also runs when the reference has never been loaded, even if the value
				// matches. So a first assignment of null still marks the reference as assigned and
				// clears the key.
				if (((previousValue != value) 
							|| (this._Colaborador.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old Colaborador drops this request
						// from its collection. If that removal calls back into this setter with
						// null, the setter finds nothing to change and returns instead of
						// recursing.
						this._Colaborador.Entity = null;
						previousValue.ProagroSolicitacaoDesistencias.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.ProagroSolicitacaoDesistencias.Add(this);
						// The field is written directly because the IdColaborador setter would
						// throw now that the reference holds a value. It would also raise a second
						// pair of notifications.
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						this._IdColaborador = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proagro_ProagroSolicitacaoDesistencia", Storage="_Proagro", ThisKey="IdProagro", OtherKey="IdProposta", IsForeignKey=true)]
		public Proagro Proagro
		{
			get
			{
				return this._Proagro.Entity;
			}
			set
			{
				Proagro previousValue = this._Proagro.Entity;
				if (((previousValue != value) 
							|| (this._Proagro.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Proagro.Entity = null;
						// Proagro holds a single request, not a collection, so the link is one to
						// one. IdProagro is both this row's primary key and the Proagro's
						// IdProposta. A Proagro with IdProposta 42 gives a request keyed 42, and
						// its attachments carry IdProagroSolicitacaoDesistencia 42.
						previousValue.ProagroSolicitacaoDesistencia = null;
					}
					this._Proagro.Entity = value;
					if ((value != null))
					{
						value.ProagroSolicitacaoDesistencia = this;
						this._IdProagro = value.IdProposta;
					}
					else
					{
						// Clearing Proagro leaves the non-null primary key at 0, not null.
						this._IdProagro = default(int);
					}
					this.SendPropertyChanged("Proagro");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// One shared args object serves every changing notification, so no property name
				// is passed and nothing is allocated per call.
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
		/// The EntitySet calls this when a child is added. Pointing the child back here also sets
		/// its IdProagroSolicitacaoDesistencia to this IdProagro.
		/// </summary>
		private void attach_ProagroSolicitacaoDesistenciaAnexos(ProagroSolicitacaoDesistenciaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.ProagroSolicitacaoDesistencia = this;
		}
		
		/// <summary>
		/// Called when a child is removed from the set. The child's key drops to 0; the child row
		/// itself is not deleted here.
		/// </summary>
		private void detach_ProagroSolicitacaoDesistenciaAnexos(ProagroSolicitacaoDesistenciaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.ProagroSolicitacaoDesistencia = null;
		}
	}
	
	/// <summary>
	/// Link row between a withdrawal request and one Anexo. Its own Id is generated by the
	/// database.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroSolicitacaoDesistenciaAnexo")]
	public class ProagroSolicitacaoDesistenciaAnexo : PrivatraUtil3.Linq.IEntity, DraleVel.Models.IVinculoAnexo, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProagroSolicitacaoDesistencia;
		
		private int _IdAnexo;
		
		private EntityRef<Anexo> _Anexo;

		private EntityRef<ProagroSolicitacaoDesistencia> _ProagroSolicitacaoDesistencia;

		DraleVel.Models.IAnexo IVinculoAnexo.Anexo => Anexo;

		public ProagroSolicitacaoDesistenciaAnexo()
		{
			this._Anexo = default(EntityRef<Anexo>);
			this._ProagroSolicitacaoDesistencia = default(EntityRef<ProagroSolicitacaoDesistencia>);
		}
		
		/// <summary>
		/// Id is filled from the database after insert, so a new link reads 0 until SubmitChanges
		/// runs.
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProagroSolicitacaoDesistencia", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdProagroSolicitacaoDesistencia
		{
			get
			{
				return this._IdProagroSolicitacaoDesistencia;
			}
			set
			{
				if ((this._IdProagroSolicitacaoDesistencia != value))
				{
					if (this._ProagroSolicitacaoDesistencia.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProagroSolicitacaoDesistencia = value;
					this.SendPropertyChanged("IdProagroSolicitacaoDesistencia");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_ProagroSolicitacaoDesistenciaAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
		public Anexo Anexo
		{
			get
			{
				return this._Anexo.Entity;
			}
			set
			{
				Anexo previousValue = this._Anexo.Entity;
				if (((previousValue != value) 
							|| (this._Anexo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Anexo.Entity = null;
						previousValue.ProagroSolicitacaoDesistenciaAnexos.Remove(this);
					}
					this._Anexo.Entity = value;
					if ((value != null))
					{
						// Adding to the Anexo's collection keeps the reverse side in step, and
						// IdAnexo then takes that Anexo's Id.
						value.ProagroSolicitacaoDesistenciaAnexos.Add(this);
						this._IdAnexo = value.Id;
					}
					else
					{
						this._IdAnexo = default(int);
					}
					this.SendPropertyChanged("Anexo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroSolicitacaoDesistencia_ProagroSolicitacaoDesistenciaAnexo", Storage="_ProagroSolicitacaoDesistencia", ThisKey="IdProagroSolicitacaoDesistencia", OtherKey="IdProagro", IsForeignKey=true)]
		public ProagroSolicitacaoDesistencia ProagroSolicitacaoDesistencia
		{
			get
			{
				return this._ProagroSolicitacaoDesistencia.Entity;
			}
			set
			{
				ProagroSolicitacaoDesistencia previousValue = this._ProagroSolicitacaoDesistencia.Entity;
				if (((previousValue != value) 
							|| (this._ProagroSolicitacaoDesistencia.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroSolicitacaoDesistencia.Entity = null;
						previousValue.ProagroSolicitacaoDesistenciaAnexos.Remove(this);
					}
					this._ProagroSolicitacaoDesistencia.Entity = value;
					if ((value != null))
					{
						value.ProagroSolicitacaoDesistenciaAnexos.Add(this);
						// The key comes from the request's IdProagro, so an attachment added to
						// request 42 gets IdProagroSolicitacaoDesistencia 42.
						this._IdProagroSolicitacaoDesistencia = value.IdProagro;
					}
					else
					{
						this._IdProagroSolicitacaoDesistencia = default(int);
					}
					this.SendPropertyChanged("ProagroSolicitacaoDesistencia");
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
	
	/// <summary>Planilha capta as respostas da tela proagro sumula
	/// obs: esse objeto esta como totalmente virtual, teria que trocar IdProagroEnvioGerencia por IdProagroSumula para transformar num objeto normal</summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProagroSumula")]
	public class ProagroSumula : DraleVel.Models.IProagroSumula, DraleVel.Models.IObjetoComAnexos, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Nullable<System.DateTime> _DataImpressao;
		
		private int _IdProagroEnvioGerencia;
		
		private System.DateTime _DataCriacao;
		
		private System.Nullable<int> _IdColaboradorImprimiu;
		
		private int _IdColaborador;
		
		private System.Nullable<System.DateTime> _DataEnvioProximoPasso;
		
		private System.Nullable<System.DateTime> _DataEnvioImpressao;
		
		private EntityRef<ProagroCartaDefesa> _ProagroCartaDefesa;
		
		private EntityRef<ProagroReenvioSumula> _ProagroReenvioSumula;
		
		private EntitySet<ProagroSumulaAnexo> _ProagroSumulaAnexos;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<Colaborador> _Colaborador1;

		private EntityRef<ProagroEnvioGerencia> _ProagroEnvioGerencia;
		
		/// <summary>IdProagroSumula nao existe mais, agora eh IdProagroEnvioGerencia</summary>
		System.Collections.Generic.IEnumerable<IVinculoAnexo> IObjetoComAnexos.Anexos => this.ProagroSumulaAnexos;


		public ProagroSumula()
		{
			this._ProagroCartaDefesa = default(EntityRef<ProagroCartaDefesa>);
			this._ProagroReenvioSumula = default(EntityRef<ProagroReenvioSumula>);
			this._ProagroSumulaAnexos = new EntitySet<ProagroSumulaAnexo>(new Action<ProagroSumulaAnexo>(this.attach_ProagroSumulaAnexos), new Action<ProagroSumulaAnexo>(this.detach_ProagroSumulaAnexos));
			this._Colaborador = default(EntityRef<Colaborador>);
			this._Colaborador1 = default(EntityRef<Colaborador>);
			this._ProagroEnvioGerencia = default(EntityRef<ProagroEnvioGerencia>);
		}
		
		/// <summary>Data de impressão da sumula</summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataImpressao", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataImpressao
		{
			get
			{
				return this._DataImpressao;
			}
			set
			{
				if ((this._DataImpressao != value))
				{
					this.SendPropertyChanging();
					this._DataImpressao = value;
					this.SendPropertyChanged("DataImpressao");
				}
			}
		}
		
		/// <summary>
		/// IdProagroEnvioGerencia is both the primary key and the foreign key to
		/// ProagroEnvioGerencia.Id, so the summary is one to one with it. The defence letter, the
		/// resend and the attachments all match it through their IdProagroSumula column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdProagroEnvioGerencia", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdProagroEnvioGerencia
		{
			get
			{
				return this._IdProagroEnvioGerencia;
			}
			set
			{
				if ((this._IdProagroEnvioGerencia != value))
				{
					if (this._ProagroEnvioGerencia.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdProagroEnvioGerencia = value;
					this.SendPropertyChanged("IdProagroEnvioGerencia");
				}
			}
		}
		
		/// <summary>Data que gerou a sumula</summary>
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
					this.SendPropertyChanging();
					this._DataCriacao = value;
					this.SendPropertyChanged("DataCriacao");
				}
			}
		}
		
		/// <summary>Quem imprimiu	= colaborador que apertou o botão de imprimir, ele mesmo vai ficar responsavel por enviar para o BB</summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorImprimiu", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdColaboradorImprimiu
		{
			get
			{
				return this._IdColaboradorImprimiu;
			}
			set
			{
				if ((this._IdColaboradorImprimiu != value))
				{
					if (this._Colaborador1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorImprimiu = value;
					this.SendPropertyChanged("IdColaboradorImprimiu");
				}
			}
		}
		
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
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaborador = value;
					this.SendPropertyChanged("IdColaborador");
				}
			}
		}
		
		/// <summary>Data em que o proximo passo foi enviado para a gerencia BB sendo true ou false</summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataEnvioProximoPasso", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataEnvioProximoPasso
		{
			get
			{
				return this._DataEnvioProximoPasso;
			}
			set
			{
				if ((this._DataEnvioProximoPasso != value))
				{
					this.SendPropertyChanging();
					this._DataEnvioProximoPasso = value;
					this.SendPropertyChanged("DataEnvioProximoPasso");
				}
			}
		}
		
		/// <summary>Data do envio de impressão da sumula e carta para o bb, sendo TRUE</summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataEnvioImpressao", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DataEnvioImpressao
		{
			get
			{
				return this._DataEnvioImpressao;
			}
			set
			{
				if ((this._DataEnvioImpressao != value))
				{
					this.SendPropertyChanging();
					this._DataEnvioImpressao = value;
					this.SendPropertyChanged("DataEnvioImpressao");
				}
			}
		}
		
		/// <summary>
		/// This side holds no foreign key; the ProagroCartaDefesa row holds it. So the setter
		/// writes no key here and only sets the letter's back reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroSumula_ProagroCartaDefesa", Storage="_ProagroCartaDefesa", ThisKey="IdProagroEnvioGerencia", OtherKey="IdProagroSumula", IsForeignKey=false, IsUnique=true)]
		public ProagroCartaDefesa ProagroCartaDefesa
		{
			get
			{
				return this._ProagroCartaDefesa.Entity;
			}
			set
			{
				ProagroCartaDefesa previousValue = this._ProagroCartaDefesa.Entity;
				if (((previousValue != value) 
							|| (this._ProagroCartaDefesa.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroCartaDefesa.Entity = null;
						previousValue.ProagroSumula = null;
					}
					this._ProagroCartaDefesa.Entity = value;
					if ((value != null))
					{
						value.ProagroSumula = this;
					}
					this.SendPropertyChanged("ProagroCartaDefesa");
				}
			}
		}
		
		/// <summary>
		/// Like ProagroCartaDefesa, the key lives on the ProagroReenvioSumula row, and at most one
		/// matches this summary.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroSumula_ProagroReenvioSumula", Storage="_ProagroReenvioSumula", ThisKey="IdProagroEnvioGerencia", OtherKey="IdProagroSumula", IsForeignKey=false, IsUnique=true)]
		public ProagroReenvioSumula ProagroReenvioSumula
		{
			get
			{
				return this._ProagroReenvioSumula.Entity;
			}
			set
			{
				ProagroReenvioSumula previousValue = this._ProagroReenvioSumula.Entity;
				if (((previousValue != value) 
							|| (this._ProagroReenvioSumula.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroReenvioSumula.Entity = null;
						previousValue.ProagroSumula = null;
					}
					this._ProagroReenvioSumula.Entity = value;
					if ((value != null))
					{
						value.ProagroSumula = this;
					}
					this.SendPropertyChanged("ProagroReenvioSumula");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroSumula_ProagroSumulaAnexo", Storage="_ProagroSumulaAnexos", ThisKey="IdProagroEnvioGerencia", OtherKey="IdProagroSumula")]
		public EntitySet<ProagroSumulaAnexo> ProagroSumulaAnexos
		{
			get
			{
				return this._ProagroSumulaAnexos;
			}
			set
			{
				this._ProagroSumulaAnexos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroSumula", Storage="_Colaborador", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey = true)]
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
						previousValue.ProagroSumulas.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.ProagroSumulas.Add(this);
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						// IdColaborador is NOT NULL, so clearing Colaborador leaves it at 0.
						this._IdColaborador = default(int);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		/// <summary>
		/// This is a second association to Colaborador, through IdColaboradorImprimiu, with its own
		/// reverse collection ProagroSumulas1. The two links are tracked separately and may point
		/// to different staff.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_ProagroSumula1", Storage="_Colaborador1", ThisKey="IdColaboradorImprimiu", OtherKey="IdUsuario", IsForeignKey = true)]
		public Colaborador Colaborador1
		{
			get
			{
				return this._Colaborador1.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador1.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador1.Entity = null;
						previousValue.ProagroSumulas1.Remove(this);
					}
					this._Colaborador1.Entity = value;
					if ((value != null))
					{
						value.ProagroSumulas1.Add(this);
						this._IdColaboradorImprimiu = value.IdUsuario;
					}
					else
					{
						// Clearing the printer link sets the nullable key to null.
						this._IdColaboradorImprimiu = default(Nullable<int>);
					}
					this.SendPropertyChanged("Colaborador1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProagroEnvioGerencia_ProagroSumula", Storage="_ProagroEnvioGerencia", ThisKey="IdProagroEnvioGerencia", OtherKey="Id", IsForeignKey=true)]
		public ProagroEnvioGerencia ProagroEnvioGerencia
		{
			get
			{
				return this._ProagroEnvioGerencia.Entity;
			}
			set
			{
				ProagroEnvioGerencia previousValue = this._ProagroEnvioGerencia.Entity;
				if (((previousValue != value) 
							|| (this._ProagroEnvioGerencia.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProagroEnvioGerencia.Entity = null;
						previousValue.ProagroSumula = null;
					}
					this._ProagroEnvioGerencia.Entity = value;
					if ((value != null))
					{
						value.ProagroSumula = this;
						this._IdProagroEnvioGerencia = value.Id;
					}
					else
					{
						// Clearing ProagroEnvioGerencia leaves the primary key at 0.
						this._IdProagroEnvioGerencia = default(int);
					}
					this.SendPropertyChanged("ProagroEnvioGerencia");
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
		/// Adding a summary attachment points it back at this summary, so its link follows
		/// IdProagroEnvioGerencia.
		/// </summary>
		private void attach_ProagroSumulaAnexos(ProagroSumulaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.ProagroSumula = this;
		}
		
		/// <summary>
		/// Removing an attachment from the set clears its back reference; the attachment row itself
		/// is not deleted here.
		/// </summary>
		private void detach_ProagroSumulaAnexos(ProagroSumulaAnexo entity)
		{
			this.SendPropertyChanging();
			entity.ProagroSumula = null;
		}
	}
}
#pragma warning restore 1591
