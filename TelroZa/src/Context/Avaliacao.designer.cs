#pragma warning disable 1591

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
	/// Maps dbo.Avaliacao. Every column uses UpdateCheck.Never, so updates carry no concurrency
	/// check and the last submit wins.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Avaliacao")]
	public class Avaliacao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every changing notice, so setters allocate nothing for it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdProposta;
		
		private int _IdUsuario;
		
		private int _Avaliador;
		
		private System.Nullable<int> _Pontuacao;
		
		private string _Parecer;
		
		private System.Nullable<System.DateTime> _Data;
		
		private EntityRef<Proposta> _Proposta;
		
		private EntityRef<Usuario> _Usuario;

		public Avaliacao()
		{
			this._Proposta = default(EntityRef<Proposta>);
			this._Usuario = default(EntityRef<Usuario>);
		}
		
		/// <summary>
		/// Identity column: the database assigns the value on insert, and AutoSync copies it back
		/// into this property.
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
					// The changing notice goes out before the field is written, so a listening
					// change tracker can still read the old value. Setting an equal value sends
					// nothing, so the entity is not marked as changed.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL")]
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
					// While the Proposta reference is loaded or assigned, this setter throws. The
					// key can then change only through the Proposta property, so the key and the
					// reference cannot disagree.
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
					// Same rule as IdProposta. Change the user through the Usuario property once
					// it is loaded or assigned.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Avaliador", DbType="Int NOT NULL")]
		public int Avaliador
		{
			get
			{
				return this._Avaliador;
			}
			set
			{
				if ((this._Avaliador != value))
				{
					this.SendPropertyChanging();
					this._Avaliador = value;
					this.SendPropertyChanged("Avaliador");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Pontuacao", DbType="Int")]
		public System.Nullable<int> Pontuacao
		{
			get
			{
				return this._Pontuacao;
			}
			set
			{
				if ((this._Pontuacao != value))
				{
					this.SendPropertyChanging();
					this._Pontuacao = value;
					this.SendPropertyChanged("Pontuacao");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column. The setter accepts null, but submitting it
		/// fails in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Parecer", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Data", DbType="DateTime")]
		public System.Nullable<System.DateTime> Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_Avaliacao", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
		public Proposta Proposta
		{
			get
			{
				return this._Proposta.Entity;
			}
			set
			{
				Proposta previousValue = this._Proposta.Entity;
				// This runs also when the reference was never loaded or assigned. Assigning null
				// to an untouched reference therefore still marks it as assigned and resets
				// IdProposta.
				if (((previousValue != value) 
							|| (this._Proposta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If Remove's handler assigns this
						// property back to null, it finds no change and returns instead of
						// recursing.
						this._Proposta.Entity = null;
						previousValue.Avaliacaos.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						// Add runs before the key is copied. If its handler assigns this property
						// again, the value already matches and the setter does nothing. For a
						// proposal not yet inserted, value.Id is still 0.
						value.Avaliacaos.Add(this);
						this._IdProposta = value.Id;
					}
					else
					{
						// Clearing the reference leaves 0 in the non-nullable key.
						this._IdProposta = default(int);
					}
					this.SendPropertyChanged("Proposta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_Avaliacao", Storage="_Usuario", ThisKey="IdUsuario", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Avaliacaos.Remove(this);
					}
					this._Usuario.Entity = value;
					if ((value != null))
					{
						value.Avaliacaos.Add(this);
						// For a user not yet inserted, value.Id is still 0 at this point.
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
		
		/// <summary>
		/// Each call builds new args carrying the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Maps dbo.Avalista. A guarantor always belongs to one proposal, since IdProposta is NOT NULL,
	/// and is linked to a member only optionally.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Avalista")]
	public class Avalista : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private string _Documento;
		
		private System.Nullable<int> _IdAssociado;
		
		private int _IdProposta;
		
		private bool _TemOcorrenciaSerasa;
		
		private string _JustificativaSerasa;
		
		private System.Nullable<decimal> _Patrimonio;
		
		private System.Nullable<decimal> _BacenTotal;
		
		private string _ContaCorrente;
		
		private bool _BacenPreenchidoAutomaticamente;
		
		private System.Nullable<System.DateTime> _DataDeAtualizacaoDoCadastro;
		
		private EntitySet<Garantia> _Garantias;
		
		private EntityRef<Associado> _Associado;
		
		private EntityRef<Proposta> _Proposta;

		public Avalista()
		{
			this._Garantias = new EntitySet<Garantia>();
			this._Associado = default(EntityRef<Associado>);
			this._Proposta = default(EntityRef<Proposta>);
		}
		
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
		
		/// <summary>
		/// Holds at most 20 characters, while Bacen.Documento holds at most 18.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Documento", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// Nullable, so a guarantor need not be a member. This setter throws while Associado is
		/// loaded or assigned; change the link through Associado instead.
		/// </summary>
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
					this.SendPropertyChanging();
					this._IdAssociado = value;
					this.SendPropertyChanged("IdAssociado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdProposta", DbType="Int NOT NULL")]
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
					// Throws while Proposta is loaded or assigned; move a guarantor to another
					// proposal through the Proposta property.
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
		
		/// <summary>
		/// Bit NOT NULL. New rows store false unless this is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_TemOcorrenciaSerasa", DbType="Bit NOT NULL")]
		public bool TemOcorrenciaSerasa
		{
			get
			{
				return this._TemOcorrenciaSerasa;
			}
			set
			{
				if ((this._TemOcorrenciaSerasa != value))
				{
					this.SendPropertyChanging();
					this._TemOcorrenciaSerasa = value;
					this.SendPropertyChanged("TemOcorrenciaSerasa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_JustificativaSerasa", DbType="VarChar(MAX)")]
		public string JustificativaSerasa
		{
			get
			{
				return this._JustificativaSerasa;
			}
			set
			{
				if ((this._JustificativaSerasa != value))
				{
					this.SendPropertyChanging();
					this._JustificativaSerasa = value;
					this.SendPropertyChanged("JustificativaSerasa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Patrimonio", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> Patrimonio
		{
			get
			{
				return this._Patrimonio;
			}
			set
			{
				if ((this._Patrimonio != value))
				{
					this.SendPropertyChanging();
					this._Patrimonio = value;
					this.SendPropertyChanged("Patrimonio");
				}
			}
		}
		
		/// <summary>
		/// Nullable here, while Bacen.BacenTotal is NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BacenTotal", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> BacenTotal
		{
			get
			{
				return this._BacenTotal;
			}
			set
			{
				if ((this._BacenTotal != value))
				{
					this.SendPropertyChanging();
					this._BacenTotal = value;
					this.SendPropertyChanged("BacenTotal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_ContaCorrente", DbType="VarChar(12)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BacenPreenchidoAutomaticamente", DbType="Bit NOT NULL")]
		public bool BacenPreenchidoAutomaticamente
		{
			get
			{
				return this._BacenPreenchidoAutomaticamente;
			}
			set
			{
				if ((this._BacenPreenchidoAutomaticamente != value))
				{
					this.SendPropertyChanging();
					this._BacenPreenchidoAutomaticamente = value;
					this.SendPropertyChanged("BacenPreenchidoAutomaticamente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeAtualizacaoDoCadastro", DbType="DateTime")]
		public System.Nullable<System.DateTime> DataDeAtualizacaoDoCadastro
		{
			get
			{
				return this._DataDeAtualizacaoDoCadastro;
			}
			set
			{
				if ((this._DataDeAtualizacaoDoCadastro != value))
				{
					this.SendPropertyChanging();
					this._DataDeAtualizacaoDoCadastro = value;
					this.SendPropertyChanged("DataDeAtualizacaoDoCadastro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Avalista_Garantia", Storage="_Garantias", ThisKey="Id", OtherKey="IdAvalista")]
		public EntitySet<Garantia> Garantias
		{
			get
			{
				return this._Garantias;
			}
			set
			{
				this._Garantias.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Associado_Avalista", Storage="_Associado", ThisKey="IdAssociado", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Avalistas.Remove(this);
					}
					this._Associado.Entity = value;
					if ((value != null))
					{
						value.Avalistas.Add(this);
						this._IdAssociado = value.Id;
					}
					else
					{
						// Unlike the proposal key, this key returns to null when the member is
						// cleared.
						this._IdAssociado = default(Nullable<int>);
					}
					this.SendPropertyChanged("Associado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_Avalista", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Avalistas.Remove(this);
					}
					this._Proposta.Entity = value;
					if ((value != null))
					{
						value.Avalistas.Add(this);
						this._IdProposta = value.Id;
					}
					else
					{
						// Clearing the proposal leaves 0 in the non-nullable key.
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
	}

	/// <summary>
	/// Maps dbo.Bacen, which holds debt totals for a document. It declares no association, so its
	/// rows are reached only by query.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Bacen")]
	public class Bacen : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Documento;
		
		/// <summary>
		/// All amount columns are NOT NULL Decimal(18,2). A new row stores 0 for any amount left
		/// unset.
		/// </summary>
		private decimal _BacenTotal;
		
		private decimal _BacenCusteioAte360;
		
		private decimal _BacenAcimaDe360;
		
		private System.DateTime _DataDeAtualizacao;

		public Bacen()
		{
		}
		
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
		/// At most 18 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Documento", DbType="VarChar(18) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BacenTotal", DbType="Decimal(18,2) NOT NULL")]
		public decimal BacenTotal
		{
			get
			{
				return this._BacenTotal;
			}
			set
			{
				if ((this._BacenTotal != value))
				{
					this.SendPropertyChanging();
					this._BacenTotal = value;
					this.SendPropertyChanged("BacenTotal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BacenCusteioAte360", DbType="Decimal(18,2) NOT NULL")]
		public decimal BacenCusteioAte360
		{
			get
			{
				return this._BacenCusteioAte360;
			}
			set
			{
				if ((this._BacenCusteioAte360 != value))
				{
					this.SendPropertyChanging();
					this._BacenCusteioAte360 = value;
					this.SendPropertyChanged("BacenCusteioAte360");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_BacenAcimaDe360", DbType="Decimal(18,2) NOT NULL")]
		public decimal BacenAcimaDe360
		{
			get
			{
				return this._BacenAcimaDe360;
			}
			set
			{
				if ((this._BacenAcimaDe360 != value))
				{
					this.SendPropertyChanging();
					this._BacenAcimaDe360 = value;
					this.SendPropertyChanged("BacenAcimaDe360");
				}
			}
		}
		
		/// <summary>
		/// This must be set before insert. Its default, DateTime.MinValue, lies before 1753, the
		/// earliest date a SQL Server DateTime column accepts, so the insert fails.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataDeAtualizacao", DbType="DateTime NOT NULL")]
		public System.DateTime DataDeAtualizacao
		{
			get
			{
				return this._DataDeAtualizacao;
			}
			set
			{
				if ((this._DataDeAtualizacao != value))
				{
					this.SendPropertyChanging();
					this._DataDeAtualizacao = value;
					this.SendPropertyChanged("DataDeAtualizacao");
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

	/// <summary>
	/// Maps dbo.Cargo. Codigo is a separate column from the identity Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Cargo")]
	public class Cargo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _Codigo;
		
		private string _Nome;
		
		private EntitySet<Colaborador> _Colaboradors;

		public Cargo()
		{
			// The attach and detach handlers keep each Colaborador's Cargo reference in step with
			// this set as items are added or removed.
			this._Colaboradors = new EntitySet<Colaborador>(new Action<Colaborador>(this.attach_Colaboradors), new Action<Colaborador>(this.detach_Colaboradors));
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Codigo", DbType="Int NOT NULL")]
		public int Codigo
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Cargo_Colaborador", Storage="_Colaboradors", ThisKey="Id", OtherKey="IdCargo")]
		public EntitySet<Colaborador> Colaboradors
		{
			get
			{
				return this._Colaboradors;
			}
			set
			{
				// Assign replaces the whole contents, and each removed or added item passes
				// through the handlers below.
				this._Colaboradors.Assign(value);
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
		/// Announces that this Cargo is changing, then points the employee at it through the
		/// employee's Cargo setter.
		/// </summary>
		private void attach_Colaboradors(Colaborador entity)
		{
			this.SendPropertyChanging();
			entity.Cargo = this;
		}
		
		/// <summary>
		/// Removing an employee from the set clears its Cargo reference.
		/// </summary>
		private void detach_Colaboradors(Colaborador entity)
		{
			this.SendPropertyChanging();
			entity.Cargo = null;
		}
	}

	/// <summary>
	/// Maps dbo.CategoriaDoRepositorio, one category that groups repository entries.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CategoriaDoRepositorio")]
	public class CategoriaDoRepositorio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nome;
		
		private EntitySet<Repositorio> _Repositorios;

		public CategoriaDoRepositorio()
		{
			// The handlers keep each Repositorio's category reference in step with this set.
			this._Repositorios = new EntitySet<Repositorio>(new Action<Repositorio>(this.attach_Repositorios), new Action<Repositorio>(this.detach_Repositorios));
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Nome", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CategoriaDoRepositorio_Repositorio", Storage="_Repositorios", ThisKey="Id", OtherKey="IdCategoriaDoRepositorio")]
		public EntitySet<Repositorio> Repositorios
		{
			get
			{
				return this._Repositorios;
			}
			set
			{
				// Assign replaces the whole contents, running the handlers below for each item.
				this._Repositorios.Assign(value);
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
		/// Announces the change on this category, then assigns it to the entry through the entry's
		/// own setter.
		/// </summary>
		private void attach_Repositorios(Repositorio entity)
		{
			this.SendPropertyChanging();
			entity.CategoriaDoRepositorio = this;
		}
		
		/// <summary>
		/// Removing an entry from the set clears its category reference.
		/// </summary>
		private void detach_Repositorios(Repositorio entity)
		{
			this.SendPropertyChanging();
			entity.CategoriaDoRepositorio = null;
		}
	}
}
#pragma warning restore 1591
