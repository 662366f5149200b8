/*
 * Maps the dbo.HistoricoKit table as a LINQ to SQL entity that records a kit version with the
 * dates and collaborator ids for release, conclusion, finalization and printing, plus an attached
 * file's name and content type. Five Colaborador references each pair with a different foreign-key
 * column, and Kit pairs with IdKit. Each association setter updates the entity reference, the
 * matching collection on the other side and the raw id together. Each raw id setter refuses to
 * change once its reference is loaded or assigned, so a link must be changed through the reference
 * property after that point. The type also serves as an IKit and an IArquivoDeReferencia, exposing
 * file metadata and a content buffer held only in memory.
 */
namespace TelroZa.Context
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Mvc;
    using System.Xml.Linq;
    using IronBug.Helpers;
    using IronBug.Mappers;



    using ParceiroRural.Domain.GerenciamentoDeArquivo;
    using TelroZa.Context.Interfaces;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.HistoricoKit")]
	public class HistoricoKit : IKit, IArquivoDeReferencia, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private int _Id;
		
		private int _IdKit;
		
		private int _IdColaborador;
		
		private System.DateTime _Data;
		
		private int _Versao;
		
		private System.DateTime _DataKitLiberado;
		
		private int _IdColaboradorLiberou;
		
		private System.DateTime _DataKitConcluido;
		
		private int _IdColaboradorConcluiu;
		
		private System.DateTime _DataKitFinalizado;
		
		private int _IdColaboradorFinalizou;
		
		private System.DateTime _DataImpresso;
		
		private int _IdColaboradorImprimiu;
		
		private string _ContentType;
		
		private string _NomeArquivo;

	    private EntitySet<HistoricoKitAnexo> _HistoricoKitAnexos;
		
		private EntityRef<Colaborador> _Colaborador;
		
		private EntityRef<Colaborador> _Colaborador1;
		
		private EntityRef<Colaborador> _Colaborador2;
		
		private EntityRef<Colaborador> _Colaborador3;
		
		private EntityRef<Colaborador> _Colaborador4;
		
		private EntityRef<Kit> _Kit;

        /// <summary>
        /// Binario has no Column attribute, so this mapping never reads or writes it; it only
        /// carries file bytes in memory for IArquivoDeReferencia.
        /// </summary>
        public byte[] Binario { get; set; }

        /// <summary>
        /// The non-nullable DateTime converts to DateTime?, so through IKit this value always has a
        /// value.
        /// </summary>
        DateTime? IKit.DataKitLiberado
        {
            get { return DataKitLiberado; }
        }

        int IArquivoDeReferencia.Id
        {
            get { return Id; }
        }
        string IArquivoDeReferencia.Nome
        {
            get { return NomeArquivo; }
        }
        string IArquivoDeReferencia.Pasta
        {
            // Files for this type are placed under this fixed folder name, with the public Prefixo
            // below as their name prefix.
            get { return "HistoricoKit"; }
        }
        public string Prefixo
        {
            get { return "HistoricoKit_"; }
        }
        byte[] IArquivoDeReferencia.Binario
        {
            get
            {
                return Binario;
            }
            set
            {
                Binario = value;
            }
        }
		
		/// <summary>
		/// A default EntityRef has no loaded or assigned value, which is what lets the id setters
		/// accept values until a reference is set or loaded.
		/// </summary>
		public HistoricoKit()
		{
			this._HistoricoKitAnexos = new EntitySet<HistoricoKitAnexo>(new Action<HistoricoKitAnexo>(this.attach_HistoricoKitAnexos), new Action<HistoricoKitAnexo>(this.detach_HistoricoKitAnexos));
			this._Colaborador = default(EntityRef<Colaborador>);
			this._Colaborador1 = default(EntityRef<Colaborador>);
			this._Colaborador2 = default(EntityRef<Colaborador>);
			this._Colaborador3 = default(EntityRef<Colaborador>);
			this._Colaborador4 = default(EntityRef<Colaborador>);
			this._Kit = default(EntityRef<Kit>);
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
		/// IdKit is the foreign key for the Kit association, whose other side is Kit.IdProposta.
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
					// Once Kit is loaded or assigned, changing the raw id throws
					// ForeignKeyReferenceAlreadyHasValueException, so the Kit property must be
					// used instead.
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
		/// IdColaborador is the key behind Colaborador4, not behind Colaborador.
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
					if (this._Colaborador4.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaborador = value;
					this.SendPropertyChanged("IdColaborador");
				}
			}
		}
		
		/// <summary>
		/// The date columns are NOT NULL and non-nullable, so a stage that was never set still
		/// holds default(DateTime) rather than null.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataKitLiberado", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataKitLiberado
		{
			get
			{
				return this._DataKitLiberado;
			}
			set
			{
				if ((this._DataKitLiberado != value))
				{
					this.SendPropertyChanging();
					this._DataKitLiberado = value;
					this.SendPropertyChanged("DataKitLiberado");
				}
			}
		}
		
		/// <summary>
		/// IdColaboradorLiberou is guarded by _Colaborador3, the reference behind Colaborador3.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorLiberou", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdColaboradorLiberou
		{
			get
			{
				return this._IdColaboradorLiberou;
			}
			set
			{
				if ((this._IdColaboradorLiberou != value))
				{
					if (this._Colaborador3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorLiberou = value;
					this.SendPropertyChanged("IdColaboradorLiberou");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataKitConcluido", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataKitConcluido
		{
			get
			{
				return this._DataKitConcluido;
			}
			set
			{
				if ((this._DataKitConcluido != value))
				{
					this.SendPropertyChanging();
					this._DataKitConcluido = value;
					this.SendPropertyChanged("DataKitConcluido");
				}
			}
		}
		
		/// <summary>
		/// IdColaboradorConcluiu is guarded by _Colaborador, the reference behind the Colaborador
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorConcluiu", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdColaboradorConcluiu
		{
			get
			{
				return this._IdColaboradorConcluiu;
			}
			set
			{
				if ((this._IdColaboradorConcluiu != value))
				{
					if (this._Colaborador.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorConcluiu = value;
					this.SendPropertyChanged("IdColaboradorConcluiu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataKitFinalizado", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataKitFinalizado
		{
			get
			{
				return this._DataKitFinalizado;
			}
			set
			{
				if ((this._DataKitFinalizado != value))
				{
					this.SendPropertyChanging();
					this._DataKitFinalizado = value;
					this.SendPropertyChanged("DataKitFinalizado");
				}
			}
		}
		
		/// <summary>
		/// IdColaboradorFinalizou is guarded by _Colaborador1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorFinalizou", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdColaboradorFinalizou
		{
			get
			{
				return this._IdColaboradorFinalizou;
			}
			set
			{
				if ((this._IdColaboradorFinalizou != value))
				{
					if (this._Colaborador1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorFinalizou = value;
					this.SendPropertyChanged("IdColaboradorFinalizou");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataImpresso", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DataImpresso
		{
			get
			{
				return this._DataImpresso;
			}
			set
			{
				if ((this._DataImpresso != value))
				{
					this.SendPropertyChanging();
					this._DataImpresso = value;
					this.SendPropertyChanged("DataImpresso");
				}
			}
		}
		
		/// <summary>
		/// IdColaboradorImprimiu is guarded by _Colaborador2.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdColaboradorImprimiu", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdColaboradorImprimiu
		{
			get
			{
				return this._IdColaboradorImprimiu;
			}
			set
			{
				if ((this._IdColaboradorImprimiu != value))
				{
					if (this._Colaborador2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdColaboradorImprimiu = value;
					this.SendPropertyChanged("IdColaboradorImprimiu");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as non-nullable for LINQ to SQL, so null here does not
		/// match the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContentType", DbType="VarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ContentType
		{
			get
			{
				return this._ContentType;
			}
			set
			{
				if ((this._ContentType != value))
				{
					this.SendPropertyChanging();
					this._ContentType = value;
					this.SendPropertyChanged("ContentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NomeArquivo", DbType="VarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string NomeArquivo
		{
			get
			{
				return this._NomeArquivo;
			}
			set
			{
				if ((this._NomeArquivo != value))
				{
					this.SendPropertyChanging();
					this._NomeArquivo = value;
					this.SendPropertyChanged("NomeArquivo");
				}
			}
		}

        /// <summary>
        /// Joins this Id to each attachment's IdHistoricoKit column; the callbacks set in the
        /// constructor keep HistoricoKitAnexo.HistoricoKit in step with membership.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "HistoricoKit_HistoricoKitAnexo", Storage = "_HistoricoKitAnexos", ThisKey = "Id", OtherKey = "IdHistoricoKit")]
        public EntitySet<HistoricoKitAnexo> HistoricoKitAnexos
        {
            get
            {
                return this._HistoricoKitAnexos;
            }
            set
            {
                this._HistoricoKitAnexos.Assign(value);
            }
        }
		
		/// <summary>
		/// Linked through IdColaboradorConcluiu to Colaborador.IdUsuario, and registered on the
		/// other side in Colaborador.HistoricoKits.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoKit", Storage="_Colaborador", ThisKey="IdColaboradorConcluiu", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador
		{
			get
			{
				return this._Colaborador.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador.Entity;
				// The setter also proceeds when the value is unchanged but the reference was never
				// loaded or assigned, so even assigning null marks it as assigned.
				if (((previousValue != value) 
							|| (this._Colaborador.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before removal from the old collaborator's collection,
						// so while that Remove runs this side no longer points at previousValue.
						this._Colaborador.Entity = null;
						previousValue.HistoricoKits.Remove(this);
					}
					this._Colaborador.Entity = value;
					if ((value != null))
					{
						value.HistoricoKits.Add(this);
						// The field is written directly because the guarded IdColaboradorConcluiu
						// setter would now throw; moving from IdUsuario 7 to 9 removes this from
						// 7's HistoricoKits, adds it to 9's, and stores 9.
						this._IdColaboradorConcluiu = value.IdUsuario;
					}
					else
					{
						// Clearing the reference resets the key to 0.
						this._IdColaboradorConcluiu = default(int);
					}
					this.SendPropertyChanged("Colaborador");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Colaborador, but for IdColaboradorFinalizou and the HistoricoKits1
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoKit1", Storage="_Colaborador1", ThisKey="IdColaboradorFinalizou", OtherKey="IdUsuario", IsForeignKey=true)]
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
						previousValue.HistoricoKits1.Remove(this);
					}
					this._Colaborador1.Entity = value;
					if ((value != null))
					{
						value.HistoricoKits1.Add(this);
						this._IdColaboradorFinalizou = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorFinalizou = default(int);
					}
					this.SendPropertyChanged("Colaborador1");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for IdColaboradorImprimiu and HistoricoKits2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoKit2", Storage="_Colaborador2", ThisKey="IdColaboradorImprimiu", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador2
		{
			get
			{
				return this._Colaborador2.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador2.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador2.Entity = null;
						previousValue.HistoricoKits2.Remove(this);
					}
					this._Colaborador2.Entity = value;
					if ((value != null))
					{
						value.HistoricoKits2.Add(this);
						this._IdColaboradorImprimiu = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorImprimiu = default(int);
					}
					this.SendPropertyChanged("Colaborador2");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for IdColaboradorLiberou and HistoricoKits3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoKit3", Storage="_Colaborador3", ThisKey="IdColaboradorLiberou", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador3
		{
			get
			{
				return this._Colaborador3.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador3.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador3.Entity = null;
						previousValue.HistoricoKits3.Remove(this);
					}
					this._Colaborador3.Entity = value;
					if ((value != null))
					{
						value.HistoricoKits3.Add(this);
						this._IdColaboradorLiberou = value.IdUsuario;
					}
					else
					{
						this._IdColaboradorLiberou = default(int);
					}
					this.SendPropertyChanged("Colaborador3");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for IdColaborador and HistoricoKits4.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_HistoricoKit4", Storage="_Colaborador4", ThisKey="IdColaborador", OtherKey="IdUsuario", IsForeignKey=true)]
		public Colaborador Colaborador4
		{
			get
			{
				return this._Colaborador4.Entity;
			}
			set
			{
				Colaborador previousValue = this._Colaborador4.Entity;
				if (((previousValue != value) 
							|| (this._Colaborador4.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Colaborador4.Entity = null;
						previousValue.HistoricoKits4.Remove(this);
					}
					this._Colaborador4.Entity = value;
					if ((value != null))
					{
						value.HistoricoKits4.Add(this);
						this._IdColaborador = value.IdUsuario;
					}
					else
					{
						this._IdColaborador = default(int);
					}
					this.SendPropertyChanged("Colaborador4");
				}
			}
		}
		
		/// <summary>
		/// The key copied into IdKit is the Kit's IdProposta, so assigning a Kit whose IdProposta
		/// is 12 sets IdKit to 12 and adds this record to that Kit's HistoricoKits.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Kit_HistoricoKit", Storage="_Kit", ThisKey="IdKit", OtherKey="IdProposta", IsForeignKey=true)]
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
						previousValue.HistoricoKits.Remove(this);
					}
					this._Kit.Entity = value;
					if ((value != null))
					{
						value.HistoricoKits.Add(this);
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
		/// Every call shares one event-args instance with an empty property name.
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
		/// Runs when an attachment joins HistoricoKitAnexos; this entity is notified as changing
		/// first, then the attachment is pointed at this record.
		/// </summary>
		private void attach_HistoricoKitAnexos(HistoricoKitAnexo entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoKit = this;
		}
		
		/// <summary>
		/// Clears the attachment's back-reference to null when it leaves the set.
		/// </summary>
		private void detach_HistoricoKitAnexos(HistoricoKitAnexo entity)
		{
			this.SendPropertyChanging();
			entity.HistoricoKit = null;
		}
	}
}
