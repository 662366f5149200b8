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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TecnicoAgronomo")]
	[MetadataType(typeof(TecnicoAgronomoMetadata))]
	public partial class TecnicoAgronomo : INotifyPropertyChanging, INotifyPropertyChanged, DraleVel.Models.ITecnicoAgronomo
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdUsuario;
		
		private bool _Excluido;
		
		private bool _Gerente;
		
		private System.Nullable<int> _IdGerente;
		
		private System.Nullable<int> _IdEmpresaDePericia;
		
		private string _ContaCorrenteParaAstec;
		
		private EntitySet<Anexo> _Anexos;
		
		private EntitySet<MatriculaSuprimida> _MatriculaSuprimidas;
		
		private EntitySet<ProagroComplementoGerenteTecnico> _ProagroComplementoGerenteTecnicos;
		
		private EntitySet<Proposta> _Propostas;
		
		private EntitySet<TecnicoAgronomo> _TecnicoAgronomos;
		
		private EntityRef<EmpresaDePericia> _EmpresaDePericia;
		
		private EntityRef<TecnicoAgronomo> _TecnicoAgronomo1;
		
		private EntityRef<Usuario> _Usuario;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdUsuarioChanging(int value);
    partial void OnIdUsuarioChanged();
    partial void OnExcluidoChanging(bool value);
    partial void OnExcluidoChanged();
    partial void OnGerenteChanging(bool value);
    partial void OnGerenteChanged();
    partial void OnIdGerenteChanging(System.Nullable<int> value);
    partial void OnIdGerenteChanged();
    partial void OnIdEmpresaDePericiaChanging(System.Nullable<int> value);
    partial void OnIdEmpresaDePericiaChanged();
    partial void OnContaCorrenteParaAstecChanging(string value);
    partial void OnContaCorrenteParaAstecChanged();
    #endregion
		
		public TecnicoAgronomo()
		{
			this._Anexos = new EntitySet<Anexo>(new Action<Anexo>(this.attach_Anexos), new Action<Anexo>(this.detach_Anexos));
			this._MatriculaSuprimidas = new EntitySet<MatriculaSuprimida>(new Action<MatriculaSuprimida>(this.attach_MatriculaSuprimidas), new Action<MatriculaSuprimida>(this.detach_MatriculaSuprimidas));
			this._ProagroComplementoGerenteTecnicos = new EntitySet<ProagroComplementoGerenteTecnico>(new Action<ProagroComplementoGerenteTecnico>(this.attach_ProagroComplementoGerenteTecnicos), new Action<ProagroComplementoGerenteTecnico>(this.detach_ProagroComplementoGerenteTecnicos));
			this._Propostas = new EntitySet<Proposta>(new Action<Proposta>(this.attach_Propostas), new Action<Proposta>(this.detach_Propostas));
			this._TecnicoAgronomos = new EntitySet<TecnicoAgronomo>(new Action<TecnicoAgronomo>(this.attach_TecnicoAgronomos), new Action<TecnicoAgronomo>(this.detach_TecnicoAgronomos));
			this._EmpresaDePericia = default(EntityRef<EmpresaDePericia>);
			this._TecnicoAgronomo1 = default(EntityRef<TecnicoAgronomo>);
			this._Usuario = default(EntityRef<Usuario>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUsuario", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gerente", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Gerente
		{
			get
			{
				return this._Gerente;
			}
			set
			{
				if ((this._Gerente != value))
				{
					this.OnGerenteChanging(value);
					this.SendPropertyChanging();
					this._Gerente = value;
					this.SendPropertyChanged("Gerente");
					this.OnGerenteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGerente", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdGerente
		{
			get
			{
				return this._IdGerente;
			}
			set
			{
				if ((this._IdGerente != value))
				{
					if (this._TecnicoAgronomo1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdGerenteChanging(value);
					this.SendPropertyChanging();
					this._IdGerente = value;
					this.SendPropertyChanged("IdGerente");
					this.OnIdGerenteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEmpresaDePericia", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdEmpresaDePericia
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContaCorrenteParaAstec", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string ContaCorrenteParaAstec
		{
			get
			{
				return this._ContaCorrenteParaAstec;
			}
			set
			{
				if ((this._ContaCorrenteParaAstec != value))
				{
					this.OnContaCorrenteParaAstecChanging(value);
					this.SendPropertyChanging();
					this._ContaCorrenteParaAstec = value;
					this.SendPropertyChanged("ContaCorrenteParaAstec");
					this.OnContaCorrenteParaAstecChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TecnicoAgronomo_Anexo", Storage="_Anexos", ThisKey="IdUsuario", OtherKey="IdTecnicoAgronomo")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TecnicoAgronomo_MatriculaSuprimida", Storage="_MatriculaSuprimidas", ThisKey="IdUsuario", OtherKey="IdTecnicoAgronomo")]
		public EntitySet<MatriculaSuprimida> MatriculaSuprimidas
		{
			get
			{
				return this._MatriculaSuprimidas;
			}
			set
			{
				this._MatriculaSuprimidas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TecnicoAgronomo_ProagroComplementoGerenteTecnico", Storage="_ProagroComplementoGerenteTecnicos", ThisKey="IdUsuario", OtherKey="IdPerito")]
		public EntitySet<ProagroComplementoGerenteTecnico> ProagroComplementoGerenteTecnicos
		{
			get
			{
				return this._ProagroComplementoGerenteTecnicos;
			}
			set
			{
				this._ProagroComplementoGerenteTecnicos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TecnicoAgronomo_Proposta", Storage="_Propostas", ThisKey="IdUsuario", OtherKey="IdTecnicoAgronomo")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TecnicoAgronomo_TecnicoAgronomo", Storage="_TecnicoAgronomos", ThisKey="IdUsuario", OtherKey="IdGerente")]
		public EntitySet<TecnicoAgronomo> TecnicoAgronomos
		{
			get
			{
				return this._TecnicoAgronomos;
			}
			set
			{
				this._TecnicoAgronomos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EmpresaDePericia_TecnicoAgronomo", Storage="_EmpresaDePericia", ThisKey="IdEmpresaDePericia", OtherKey="Id", IsForeignKey=true)]
		public EmpresaDePericia EmpresaDePericia
		{
			get
			{
				return this._EmpresaDePericia.Entity;
			}
			set
			{
				EmpresaDePericia previousValue = this._EmpresaDePericia.Entity;
				if (((previousValue != value) 
							|| (this._EmpresaDePericia.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EmpresaDePericia.Entity = null;
						previousValue.TecnicoAgronomos.Remove(this);
					}
					this._EmpresaDePericia.Entity = value;
					if ((value != null))
					{
						value.TecnicoAgronomos.Add(this);
						this._IdEmpresaDePericia = value.Id;
					}
					else
					{
						this._IdEmpresaDePericia = default(Nullable<int>);
					}
					this.SendPropertyChanged("EmpresaDePericia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TecnicoAgronomo_TecnicoAgronomo", Storage="_TecnicoAgronomo1", ThisKey="IdGerente", OtherKey="IdUsuario", IsForeignKey=true)]
		public TecnicoAgronomo TecnicoAgronomo1
		{
			get
			{
				return this._TecnicoAgronomo1.Entity;
			}
			set
			{
				TecnicoAgronomo previousValue = this._TecnicoAgronomo1.Entity;
				if (((previousValue != value) 
							|| (this._TecnicoAgronomo1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TecnicoAgronomo1.Entity = null;
						previousValue.TecnicoAgronomos.Remove(this);
					}
					this._TecnicoAgronomo1.Entity = value;
					if ((value != null))
					{
						value.TecnicoAgronomos.Add(this);
						this._IdGerente = value.IdUsuario;
					}
					else
					{
						this._IdGerente = default(Nullable<int>);
					}
					this.SendPropertyChanged("TecnicoAgronomo1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_TecnicoAgronomo", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.TecnicoAgronomo = null;
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.TecnicoAgronomo = this;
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

		void attach_Anexos(Anexo entity)
		{
			this.SendPropertyChanging();
			entity.TecnicoAgronomo = this;
		}
		
		void detach_Anexos(Anexo entity)
		{
			this.SendPropertyChanging();
			entity.TecnicoAgronomo = null;
		}
		
		void attach_MatriculaSuprimidas(MatriculaSuprimida entity)
		{
			this.SendPropertyChanging();
			entity.TecnicoAgronomo = this;
		}
		
		void detach_MatriculaSuprimidas(MatriculaSuprimida entity)
		{
			this.SendPropertyChanging();
			entity.TecnicoAgronomo = null;
		}
		
		void attach_ProagroComplementoGerenteTecnicos(ProagroComplementoGerenteTecnico entity)
		{
			this.SendPropertyChanging();
			entity.TecnicoAgronomo = this;
		}
		
		void detach_ProagroComplementoGerenteTecnicos(ProagroComplementoGerenteTecnico entity)
		{
			this.SendPropertyChanging();
			entity.TecnicoAgronomo = null;
		}
		
		void attach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TecnicoAgronomo = this;
		}
		
		void detach_Propostas(Proposta entity)
		{
			this.SendPropertyChanging();
			entity.TecnicoAgronomo = null;
		}
		
		void attach_TecnicoAgronomos(TecnicoAgronomo entity)
		{
			this.SendPropertyChanging();
			entity.TecnicoAgronomo1 = this;
		}
		
		void detach_TecnicoAgronomos(TecnicoAgronomo entity)
		{
			this.SendPropertyChanging();
			entity.TecnicoAgronomo1 = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Telefone")]
	public partial class Telefone : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Numero;
		
		private int _IdUsuario;
		
		private EntityRef<Usuario> _Usuario;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnNumeroChanging(string value);
    partial void OnNumeroChanged();
    partial void OnIdUsuarioChanging(int value);
    partial void OnIdUsuarioChanged();
    #endregion
		
		public Telefone()
		{
			this._Usuario = default(EntityRef<Usuario>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Numero", DbType="VarChar(18) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Numero
		{
			get
			{
				return this._Numero;
			}
			set
			{
				if ((this._Numero != value))
				{
					this.OnNumeroChanging(value);
					this.SendPropertyChanging();
					this._Numero = value;
					this.SendPropertyChanged("Numero");
					this.OnNumeroChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Telefone", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Telefones.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.Telefones.Add(this);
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TentativaDeAcesso")]
	public partial class TentativaDeAcesso : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Ip;
		
		private int _Quantidade;
		
		private System.DateTime _Data;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIpChanging(string value);
    partial void OnIpChanged();
    partial void OnQuantidadeChanging(int value);
    partial void OnQuantidadeChanged();
    partial void OnDataChanging(System.DateTime value);
    partial void OnDataChanged();
    #endregion
		
		public TentativaDeAcesso()
		{
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ip", DbType="VarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Ip
		{
			get
			{
				return this._Ip;
			}
			set
			{
				if ((this._Ip != value))
				{
					this.OnIpChanging(value);
					this.SendPropertyChanging();
					this._Ip = value;
					this.SendPropertyChanged("Ip");
					this.OnIpChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantidade", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int Quantidade
		{
			get
			{
				return this._Quantidade;
			}
			set
			{
				if ((this._Quantidade != value))
				{
					this.OnQuantidadeChanging(value);
					this.SendPropertyChanging();
					this._Quantidade = value;
					this.SendPropertyChanged("Quantidade");
					this.OnQuantidadeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
#pragma warning restore 1591
