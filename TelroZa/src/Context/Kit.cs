/*
 * Maps one row of dbo.Kit for LINQ to SQL and adds a few queries that read its state. The scalar
 * columns hold a version, a file name and content type, a hybrid status, and date and
 * collaborator-id pairs for several stages of the kit. Every column setter raises PropertyChanging
 * before writing and PropertyChanged after, so a DataContext can track edits. Each foreign-key id
 * setter refuses a new value once its matching reference is loaded or assigned. The association
 * setters keep both sides consistent: setting a Colaborador or the Proposta updates the other
 * entity's collection or back-reference and copies the key into the id field, while the three
 * EntitySets rewrite each child's Kit through the attach and detach callbacks built in the
 * constructor.
 */
namespace TelroZa.Context
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;
    using System.Linq;
    using TelroZa.Context.Interfaces;
    using PrivatraUtil3;

    /// <summary>
    /// Mapped to dbo.Kit with IdProposta as the only primary-key column, so each kit shares its key
    /// with one Proposta row; ArquivoKit and the three child sets point back to it through their
    /// IdKit columns.
    /// </summary>
    [Table(Name = "dbo.Kit")]
    public class Kit : IKit, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Created once and reused for every PropertyChanging raise, so listeners learn that the
        /// kit is about to change but not which property; the property name arrives only with
        /// PropertyChanged.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Backing fields for the mapped columns; the Nullable ones match columns whose DbType
        /// lacks NOT NULL.
        /// </summary>
        private int _IdProposta;
        private int _IdColaborador;
        private System.DateTime _Data;
        private int _Versao;
        private System.Nullable<System.DateTime> _DataKitLiberado;
        private System.Nullable<int> _IdColaboradorLiberou;
        private System.Nullable<System.DateTime> _DataKitConcluido;
        private System.Nullable<int> _IdColaboradorConcluiu;
        private System.Nullable<System.DateTime> _DataKitFinalizado;
        private System.Nullable<int> _IdColaboradorFinalizou;
        private string _ContentType;
        private string _NomeArquivo;
        private System.Nullable<System.DateTime> _DataImpresso;
        private System.Nullable<int> _IdColaboradorImprimiu;
        private System.Nullable<System.DateTime> _DataRecursoLiberado;
        private System.Nullable<int> _IdColaboradorLiberouRecurso;
        private System.Nullable<int> _StatusHibrido;
        private System.Nullable<System.DateTime> _DataKitAssinaturaEletronicaFinalizado;
        private System.Nullable<int> _IdColaboradorAssinaturaEletronicaFinalizou;
        /// <summary>
        /// Holders for related rows, filled either by assignment through the association properties
        /// below or by LINQ to SQL when it loads them.
        /// </summary>
        private EntityRef<ArquivoKit> _ArquivoKit;
        private EntitySet<DossieFisico> _DossieFisicos;
        private EntitySet<HistoricoKit> _HistoricoKits;
        private EntitySet<KitAnexo> _KitAnexos;
        /// <summary>
        /// Each numbered reference is keyed on its own column: _Colaborador on
        /// IdColaboradorAssinaturaEletronicaFinalizou, _Colaborador1 on IdColaboradorConcluiu,
        /// _Colaborador2 on IdColaboradorFinalizou, _Colaborador3 on IdColaboradorImprimiu,
        /// _Colaborador4 on IdColaboradorLiberou, _Colaborador5 on IdColaboradorLiberouRecurso, and
        /// _Colaborador6 on IdColaborador.
        /// </summary>
        private EntityRef<Colaborador> _Colaborador;
        private EntityRef<Colaborador> _Colaborador1;
        private EntityRef<Colaborador> _Colaborador2;
        private EntityRef<Colaborador> _Colaborador3;
        private EntityRef<Colaborador> _Colaborador4;
        private EntityRef<Colaborador> _Colaborador5;
        private EntityRef<Colaborador> _Colaborador6;
        private EntityRef<Proposta> _Proposta;

        /// <summary>
        /// Descriptive aliases for the numbered references; each returns the reference whose
        /// association uses the matching id column, so ColaboradorLiberou follows
        /// IdColaboradorLiberou through Colaborador4.
        /// </summary>
        public Colaborador ColaboradorLiberou
        {
            get
            {
                return Colaborador4;
            }
        }

        public Colaborador ColaboradorConcluiu
        {
            get
            {
                return Colaborador1;
            }
        }

        public Colaborador ColaboradorFinalizou
        {
            get
            {
                return Colaborador2;
            }
        }

        public Colaborador ColaboradorImprimiu
        {
            get
            {
                return Colaborador3;
            }
        }

        /// <summary>
        /// Reads Colaborador6, whose association is keyed on the NOT NULL IdColaborador column
        /// rather than on one of the nullable stage columns.
        /// </summary>
        public Colaborador ColaboradorAnalisou
        {
            get
            {
                return Colaborador6;
            }
        }

        public Colaborador ColaboradorLiberouRecurso
        {
            get
            {
                return Colaborador5;
            }
        }

        /// <summary>
        /// True once DataImpresso holds any value; IdColaboradorImprimiu is not consulted.
        /// </summary>
        public bool ArquivoUnicoImpresso
        {
            get
            {
                return DataImpresso.HasValue;
            }
        }

        /// <summary>
        /// True when StringHelper reports NomeArquivo as neither null nor empty; ContentType is not
        /// checked.
        /// </summary>
        public bool DocumentoDigitalizadoEnviado()
        {
            return StringHelper.IsNullOrEmpty(NomeArquivo) == false;
        }

        /// <summary>
        /// True when at least one HistoricoKit is linked. Any enumerates the EntitySet, so on a
        /// tracked kit whose set is not loaded yet this can query the database.
        /// </summary>
        public bool Reaberto()
        {
            return this.HistoricoKits.Any();
        }

        /// <summary>
        /// A release date on this row or any history entry counts, so a kit whose DataKitLiberado
        /// is null still returns true when history exists.
        /// </summary>
        public bool JaFoiLiberadoAlgumaVez()
        {
            return DataKitLiberado != null || Reaberto();
        }

        /// <summary>
        /// Version 1 is this row itself; for any other version the first version is looked up among
        /// the history rows.
        /// </summary>
        public IKit PrimeiraVersao()
        {
            if (this.Versao == 1)
                return this;

            // SingleOrDefault returns null when no history row has Versao 1 and throws
            // InvalidOperationException when more than one does, so callers must handle null.
            // Example: Versao 3 with history versions 1 and 2 yields the version-1 history row.
            return
                this.HistoricoKits.SingleOrDefault(h => h.Versao == 1);
        }

        /// <summary>
        /// Stamps the conclusion with the user's Id and the local time from DateTime.Now. The id
        /// goes through the property first, so if Colaborador1 is already loaded or assigned and
        /// the id differs, ForeignKeyReferenceAlreadyHasValueException is thrown and
        /// DataKitConcluido stays unchanged. A null usuarioQueConcluiu fails before anything is
        /// written.
        /// </summary>
        public void AtualizarConclusao(Usuario usuarioQueConcluiu)
        {
            this.IdColaboradorConcluiu = usuarioQueConcluiu.Id;
            this.DataKitConcluido = System.DateTime.Now;
        }

        /// <summary>
        /// Default EntityRef values report HasLoadedOrAssignedValue as false, which is what lets
        /// the id setters accept changes until a reference is set.
        /// </summary>
        public Kit()
        {
            _ArquivoKit = default(EntityRef<ArquivoKit>);
            // Each set gets attach and detach callbacks, so adding a child to the collection
            // points the child's Kit at this kit and removing it clears that reference.
            _DossieFisicos = new EntitySet<DossieFisico>(new Action<DossieFisico>(this.attach_DossieFisicos), new Action<DossieFisico>(this.detach_DossieFisicos));
            _HistoricoKits = new EntitySet<HistoricoKit>(new Action<HistoricoKit>(this.attach_HistoricoKits), new Action<HistoricoKit>(this.detach_HistoricoKits));
            _KitAnexos = new EntitySet<KitAnexo>(new Action<KitAnexo>(this.attach_KitAnexos), new Action<KitAnexo>(this.detach_KitAnexos));
            _Colaborador = default(EntityRef<Colaborador>);
            _Colaborador1 = default(EntityRef<Colaborador>);
            _Colaborador2 = default(EntityRef<Colaborador>);
            _Colaborador3 = default(EntityRef<Colaborador>);
            _Colaborador4 = default(EntityRef<Colaborador>);
            _Colaborador5 = default(EntityRef<Colaborador>);
            _Colaborador6 = default(EntityRef<Colaborador>);
            _Proposta = default(EntityRef<Proposta>);
        }

        /// <summary>
        /// Primary key, also used as the key of the Proposta association. UpdateCheck.Never, here
        /// and on every column, keeps the column out of the optimistic concurrency comparison that
        /// LINQ to SQL makes on update and delete.
        /// </summary>
        [Column(Storage = "_IdProposta", DbType = "Int NOT NULL", IsPrimaryKey = true, UpdateCheck = UpdateCheck.Never)]
        public int IdProposta
        {
            get
            {
                return this._IdProposta;
            }
            set
            {
                // An equal value returns without raising events, so reassigning the current value
                // neither marks the entity changed nor notifies listeners.
                if ((this._IdProposta != value))
                {
                    // Once Proposta is loaded or assigned, the key is derived from it and a raw
                    // change is rejected; set Proposta instead. Example: with a Proposta whose Id
                    // is 10 attached, assigning 11 throws and assigning 10 does nothing.
                    if (this._Proposta.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    // PropertyChanging must come before the write so the change tracker can
                    // capture the original value before it is overwritten.
                    this.SendPropertyChanging();
                    this._IdProposta = value;
                    this.SendPropertyChanged("IdProposta");
                }
            }
        }

        [Column(Storage = "_IdColaborador", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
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
                    // Guarded by Colaborador6, the reference keyed on this column.
                    if (this._Colaborador6.HasLoadedOrAssignedValue)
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
        /// NOT NULL column that no member of this class writes apart from this setter, so it keeps
        /// DateTime's default until a caller assigns it.
        /// </summary>
        [Column(Storage = "_Data", DbType = "DateTime NOT NULL", UpdateCheck = UpdateCheck.Never)]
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

        /// <summary>
        /// PrimeiraVersao treats the value 1 as the first version and searches history for any
        /// other value.
        /// </summary>
        [Column(Storage = "_Versao", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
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
        /// A non-null value alone makes JaFoiLiberadoAlgumaVez return true.
        /// </summary>
        [Column(Storage = "_DataKitLiberado", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DataKitLiberado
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
        /// Guarded by Colaborador4; that setter writes the backing field directly, so changes made
        /// through the reference raise no PropertyChanged under this property's name.
        /// </summary>
        [Column(Storage = "_IdColaboradorLiberou", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> IdColaboradorLiberou
        {
            get
            {
                return this._IdColaboradorLiberou;
            }
            set
            {
                if ((this._IdColaboradorLiberou != value))
                {
                    if (this._Colaborador4.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdColaboradorLiberou = value;
                    this.SendPropertyChanged("IdColaboradorLiberou");
                }
            }
        }

        [Column(Storage = "_DataKitConcluido", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DataKitConcluido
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
        /// Written by AtualizarConclusao and guarded by Colaborador1.
        /// </summary>
        [Column(Storage = "_IdColaboradorConcluiu", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> IdColaboradorConcluiu
        {
            get
            {
                return this._IdColaboradorConcluiu;
            }
            set
            {
                if ((this._IdColaboradorConcluiu != value))
                {
                    if (this._Colaborador1.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdColaboradorConcluiu = value;
                    this.SendPropertyChanged("IdColaboradorConcluiu");
                }
            }
        }

        [Column(Storage = "_DataKitFinalizado", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DataKitFinalizado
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
        /// Guarded by Colaborador2, whose setter also rewrites this field.
        /// </summary>
        [Column(Storage = "_IdColaboradorFinalizou", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> IdColaboradorFinalizou
        {
            get
            {
                return this._IdColaboradorFinalizou;
            }
            set
            {
                if ((this._IdColaboradorFinalizou != value))
                {
                    if (this._Colaborador2.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdColaboradorFinalizou = value;
                    this.SendPropertyChanged("IdColaboradorFinalizou");
                }
            }
        }

        [Column(Storage = "_ContentType", DbType = "VarChar(100)", UpdateCheck = UpdateCheck.Never)]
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

        /// <summary>
        /// Read by DocumentoDigitalizadoEnviado; the setter does not check the VarChar(100) length.
        /// </summary>
        [Column(Storage = "_NomeArquivo", DbType = "VarChar(100)", UpdateCheck = UpdateCheck.Never)]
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
        /// Its HasValue drives ArquivoUnicoImpresso.
        /// </summary>
        [Column(Storage = "_DataImpresso", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DataImpresso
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
        /// Guarded by Colaborador3, the reference behind ColaboradorImprimiu.
        /// </summary>
        [Column(Storage = "_IdColaboradorImprimiu", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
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
                    if (this._Colaborador3.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdColaboradorImprimiu = value;
                    this.SendPropertyChanged("IdColaboradorImprimiu");
                }
            }
        }

        [Column(Storage = "_DataRecursoLiberado", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DataRecursoLiberado
        {
            get
            {
                return this._DataRecursoLiberado;
            }
            set
            {
                if ((this._DataRecursoLiberado != value))
                {
                    this.SendPropertyChanging();
                    this._DataRecursoLiberado = value;
                    this.SendPropertyChanged("DataRecursoLiberado");
                }
            }
        }

        /// <summary>
        /// Guarded by Colaborador5, the reference behind ColaboradorLiberouRecurso.
        /// </summary>
        [Column(Storage = "_IdColaboradorLiberouRecurso", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> IdColaboradorLiberouRecurso
        {
            get
            {
                return this._IdColaboradorLiberouRecurso;
            }
            set
            {
                if ((this._IdColaboradorLiberouRecurso != value))
                {
                    if (this._Colaborador5.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdColaboradorLiberouRecurso = value;
                    this.SendPropertyChanged("IdColaboradorLiberouRecurso");
                }
            }
        }

        /// <summary>
        /// Held as a plain nullable int; this class gives its values no meaning.
        /// </summary>
        [Column(Storage = "_StatusHibrido", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> StatusHibrido
        {
            get
            {
                return this._StatusHibrido;
            }
            set
            {
                if ((this._StatusHibrido != value))
                {
                    this.SendPropertyChanging();
                    this._StatusHibrido = value;
                    this.SendPropertyChanged("StatusHibrido");
                }
            }
        }

        [Column(Storage = "_DataKitAssinaturaEletronicaFinalizado", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<System.DateTime> DataKitAssinaturaEletronicaFinalizado
        {
            get
            {
                return this._DataKitAssinaturaEletronicaFinalizado;
            }
            set
            {
                if ((this._DataKitAssinaturaEletronicaFinalizado != value))
                {
                    this.SendPropertyChanging();
                    this._DataKitAssinaturaEletronicaFinalizado = value;
                    this.SendPropertyChanged("DataKitAssinaturaEletronicaFinalizado");
                }
            }
        }

        /// <summary>
        /// Paired with the association named Colaborador, which has no descriptive alias property.
        /// </summary>
        [Column(Storage = "_IdColaboradorAssinaturaEletronicaFinalizou", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<int> IdColaboradorAssinaturaEletronicaFinalizou
        {
            get
            {
                return this._IdColaboradorAssinaturaEletronicaFinalizou;
            }
            set
            {
                if ((this._IdColaboradorAssinaturaEletronicaFinalizou != value))
                {
                    if (this._Colaborador.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdColaboradorAssinaturaEletronicaFinalizou = value;
                    this.SendPropertyChanged("IdColaboradorAssinaturaEletronicaFinalizou");
                }
            }
        }

        /// <summary>
        /// One-to-one link in which ArquivoKit holds the key: its IdKit matches this IdProposta,
        /// and because IsForeignKey is false this side does not own the key, so the setter copies
        /// no id.
        /// </summary>
        [Association(Name = "Kit_ArquivoKit", Storage = "_ArquivoKit", ThisKey = "IdProposta", OtherKey = "IdKit", IsUnique = true, IsForeignKey = false)]
        public ArquivoKit ArquivoKit
        {
            get
            {
                return this._ArquivoKit.Entity;
            }
            set
            {
                ArquivoKit previousValue = this._ArquivoKit.Entity;
                // Proceeds when the entity differs or when the reference was never loaded or
                // assigned; the second case lets even a null assignment mark the reference as
                // assigned.
                if (((previousValue != value)
                            || (this._ArquivoKit.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The field is emptied before previousValue.Kit is cleared, so a call back
                        // into this setter with null from the other side finds nothing left to
                        // undo and stops at the check above.
                        this._ArquivoKit.Entity = null;
                        previousValue.Kit = null;
                    }
                    this._ArquivoKit.Entity = value;
                    if ((value != null))
                    {
                        // Points the new file row's back-reference at this kit.
                        value.Kit = this;
                    }
                    this.SendPropertyChanged("ArquivoKit");
                }
            }
        }

        /// <summary>
        /// Assign replaces the set's contents with the items of value, and the removals and
        /// additions run detach_DossieFisicos and attach_DossieFisicos.
        /// </summary>
        [Association(Name = "Kit_DossieFisico", Storage = "_DossieFisicos", ThisKey = "IdProposta", OtherKey = "IdKit")]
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

        /// <summary>
        /// Reaberto and PrimeiraVersao both read this set.
        /// </summary>
        [Association(Name = "Kit_HistoricoKit", Storage = "_HistoricoKits", ThisKey = "IdProposta", OtherKey = "IdKit")]
        public EntitySet<HistoricoKit> HistoricoKits
        {
            get
            {
                return this._HistoricoKits;
            }
            set
            {
                this._HistoricoKits.Assign(value);
            }
        }

        [Association(Name = "Kit_KitAnexo", Storage = "_KitAnexos", ThisKey = "IdProposta", OtherKey = "IdKit")]
        public EntitySet<KitAnexo> KitAnexos
        {
            get
            {
                return this._KitAnexos;
            }
            set
            {
                this._KitAnexos.Assign(value);
            }
        }

        /// <summary>
        /// Keyed on IdColaboradorAssinaturaEletronicaFinalizou; the six numbered Colaborador
        /// properties below repeat these steps with their own key column and Kits collection.
        /// </summary>
        [Association(Name = "Colaborador_Kit", Storage = "_Colaborador", ThisKey = "IdColaboradorAssinaturaEletronicaFinalizou", OtherKey = "IdUsuario", IsForeignKey = true)]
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
                        // The field is emptied before removal from previousValue.Kits, so any call
                        // that reaches this setter again sees no previous entity to detach.
                        this._Colaborador.Entity = null;
                        previousValue.Kits.Remove(this);
                    }
                    this._Colaborador.Entity = value;
                    if ((value != null))
                    {
                        value.Kits.Add(this);
                        // Writes the backing field rather than the id property, which would throw
                        // now that the reference is assigned; the column change is announced only
                        // under the name Colaborador.
                        this._IdColaboradorAssinaturaEletronicaFinalizou = value.IdUsuario;
                    }
                    else
                    {
                        // Clearing the reference leaves the nullable key null.
                        this._IdColaboradorAssinaturaEletronicaFinalizou = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Colaborador");
                }
            }
        }

        /// <summary>
        /// Keyed on IdColaboradorConcluiu and mirrored in Colaborador.Kits1; ColaboradorConcluiu
        /// reads it, and once it is set AtualizarConclusao can only repeat the same id.
        /// </summary>
        [Association(Name = "Colaborador_Kit1", Storage = "_Colaborador1", ThisKey = "IdColaboradorConcluiu", OtherKey = "IdUsuario", IsForeignKey = true)]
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
                        previousValue.Kits1.Remove(this);
                    }
                    this._Colaborador1.Entity = value;
                    if ((value != null))
                    {
                        value.Kits1.Add(this);
                        this._IdColaboradorConcluiu = value.IdUsuario;
                    }
                    else
                    {
                        this._IdColaboradorConcluiu = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Colaborador1");
                }
            }
        }

        /// <summary>
        /// Keyed on IdColaboradorFinalizou and mirrored in Colaborador.Kits2; ColaboradorFinalizou
        /// reads it.
        /// </summary>
        [Association(Name = "Colaborador_Kit2", Storage = "_Colaborador2", ThisKey = "IdColaboradorFinalizou", OtherKey = "IdUsuario", IsForeignKey = true)]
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
                        previousValue.Kits2.Remove(this);
                    }
                    this._Colaborador2.Entity = value;
                    if ((value != null))
                    {
                        value.Kits2.Add(this);
                        this._IdColaboradorFinalizou = value.IdUsuario;
                    }
                    else
                    {
                        this._IdColaboradorFinalizou = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Colaborador2");
                }
            }
        }

        /// <summary>
        /// Keyed on IdColaboradorImprimiu and mirrored in Colaborador.Kits3; ColaboradorImprimiu
        /// reads it.
        /// </summary>
        [Association(Name = "Colaborador_Kit3", Storage = "_Colaborador3", ThisKey = "IdColaboradorImprimiu", OtherKey = "IdUsuario", IsForeignKey = true)]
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
                        previousValue.Kits3.Remove(this);
                    }
                    this._Colaborador3.Entity = value;
                    if ((value != null))
                    {
                        value.Kits3.Add(this);
                        this._IdColaboradorImprimiu = value.IdUsuario;
                    }
                    else
                    {
                        this._IdColaboradorImprimiu = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Colaborador3");
                }
            }
        }

        /// <summary>
        /// Keyed on IdColaboradorLiberou and mirrored in Colaborador.Kits4; ColaboradorLiberou
        /// reads it.
        /// </summary>
        [Association(Name = "Colaborador_Kit4", Storage = "_Colaborador4", ThisKey = "IdColaboradorLiberou", OtherKey = "IdUsuario", IsForeignKey = true)]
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
                        previousValue.Kits4.Remove(this);
                    }
                    this._Colaborador4.Entity = value;
                    if ((value != null))
                    {
                        value.Kits4.Add(this);
                        this._IdColaboradorLiberou = value.IdUsuario;
                    }
                    else
                    {
                        this._IdColaboradorLiberou = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Colaborador4");
                }
            }
        }

        /// <summary>
        /// Keyed on IdColaboradorLiberouRecurso and mirrored in Colaborador.Kits5;
        /// ColaboradorLiberouRecurso reads it.
        /// </summary>
        [Association(Name = "Colaborador_Kit5", Storage = "_Colaborador5", ThisKey = "IdColaboradorLiberouRecurso", OtherKey = "IdUsuario", IsForeignKey = true)]
        public Colaborador Colaborador5
        {
            get
            {
                return this._Colaborador5.Entity;
            }
            set
            {
                Colaborador previousValue = this._Colaborador5.Entity;
                if (((previousValue != value)
                            || (this._Colaborador5.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Colaborador5.Entity = null;
                        previousValue.Kits5.Remove(this);
                    }
                    this._Colaborador5.Entity = value;
                    if ((value != null))
                    {
                        value.Kits5.Add(this);
                        this._IdColaboradorLiberouRecurso = value.IdUsuario;
                    }
                    else
                    {
                        this._IdColaboradorLiberouRecurso = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Colaborador5");
                }
            }
        }

        /// <summary>
        /// Keyed on the NOT NULL IdColaborador and mirrored in Colaborador.Kits6, so clearing the
        /// reference stores 0 instead of null.
        /// </summary>
        [Association(Name = "Colaborador_Kit6", Storage = "_Colaborador6", ThisKey = "IdColaborador", OtherKey = "IdUsuario", IsForeignKey = true)]
        public Colaborador Colaborador6
        {
            get
            {
                return this._Colaborador6.Entity;
            }
            set
            {
                Colaborador previousValue = this._Colaborador6.Entity;
                if (((previousValue != value)
                            || (this._Colaborador6.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Colaborador6.Entity = null;
                        previousValue.Kits6.Remove(this);
                    }
                    this._Colaborador6.Entity = value;
                    if ((value != null))
                    {
                        value.Kits6.Add(this);
                        this._IdColaborador = value.IdUsuario;
                    }
                    else
                    {
                        this._IdColaborador = default(int);
                    }
                    this.SendPropertyChanged("Colaborador6");
                }
            }
        }

        /// <summary>
        /// Owning side of the one-to-one link with Proposta: IdProposta takes Proposta.Id, and
        /// Proposta holds a single Kit back-reference rather than a collection.
        /// </summary>
        [Association(Name = "Proposta_Kit", Storage = "_Proposta", ThisKey = "IdProposta", OtherKey = "Id", IsForeignKey = true)]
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
                        // Detaches the old proposal by clearing its single Kit reference.
                        previousValue.Kit = null;
                    }
                    this._Proposta.Entity = value;
                    if ((value != null))
                    {
                        value.Kit = this;
                        // Copies the key into the primary-key field; a null proposal resets it to
                        // 0 below.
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

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes the shared empty-name args; being virtual, a subclass can change how the
        /// notification is raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates new args on each call. Association setters pass the association name, for
        /// example Colaborador4, even when they also rewrite an id field, so no PropertyChanged is
        /// raised under that id's name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanging on this kit, then points the child's Kit at it; the other five
        /// callbacks do the same for removal and for the other two sets.
        /// </summary>
        private void attach_DossieFisicos(DossieFisico entity)
        {
            this.SendPropertyChanging();
            entity.Kit = this;
        }

        private void detach_DossieFisicos(DossieFisico entity)
        {
            this.SendPropertyChanging();
            // Removal clears only the child's back-reference; whatever else changes on the child
            // depends on its own Kit setter.
            entity.Kit = null;
        }

        private void attach_HistoricoKits(HistoricoKit entity)
        {
            this.SendPropertyChanging();
            entity.Kit = this;
        }

        private void detach_HistoricoKits(HistoricoKit entity)
        {
            this.SendPropertyChanging();
            entity.Kit = null;
        }

        private void attach_KitAnexos(KitAnexo entity)
        {
            this.SendPropertyChanging();
            entity.Kit = this;
        }

        private void detach_KitAnexos(KitAnexo entity)
        {
            this.SendPropertyChanging();
            entity.Kit = null;
        }
    }
}
