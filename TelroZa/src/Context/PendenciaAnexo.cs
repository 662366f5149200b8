/*
 * Maps rows of dbo.PendenciaAnexo to LINQ to SQL objects that can be tracked, each tied to five
 * parents: Anexo, Colaborador, Proposta, TipoPendencia and Usuario. The integer Status column is
 * read through three boolean properties. Each is defined by a static expression comparing Status
 * with a StatusAnexoPendencia member and registered with Microsoft.Linq.Translations, so queries
 * can use these properties as Status comparisons. SetStatus writes the column from the enum. Every
 * foreign key has a setter that throws once its reference is loaded or assigned. Every reference
 * setter copies the parent key and updates that parent's PendenciaAnexos collection.
 */
using Microsoft.Linq.Translations;
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using DraleVel.Enumeradores;

namespace TelroZa.Context
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PendenciaAnexo")]
    public partial class PendenciaAnexo : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Each expression is both registered as the translation of its property and compiled for
        /// use in memory. The cast turns the stored int into the enum so it can be compared with
        /// the member; for example, a Status equal to the int value of SemAnexo makes SemAnexo
        /// true.
        /// </summary>
        static readonly CompiledExpression<PendenciaAnexo, bool> SemAnexoExpression = DefaultTranslationOf<PendenciaAnexo>.Property(p => p.SemAnexo).Is(p => (StatusAnexoPendencia)p.Status == StatusAnexoPendencia.SemAnexo);
        static readonly CompiledExpression<PendenciaAnexo, bool> NaoAnalisadaExpression = DefaultTranslationOf<PendenciaAnexo>.Property(p => p.NaoAnalisada).Is(p => (StatusAnexoPendencia)p.Status == StatusAnexoPendencia.NaoAnalisado);
        static readonly CompiledExpression<PendenciaAnexo, bool> FinalizadaExpression = DefaultTranslationOf<PendenciaAnexo>.Property(p => p.Finalizada).Is(p => (StatusAnexoPendencia)p.Status == StatusAnexoPendencia.Finalizado);

        /// <summary>
        /// Evaluates the compiled expression against this instance, so the value follows the
        /// current Status field and nothing is stored. A Status that matches none of the three
        /// members makes SemAnexo, NaoAnalisada and Finalizada all false.
        /// </summary>
        public bool SemAnexo
        {
            get { return SemAnexoExpression.Evaluate(this); }               
        }

        public bool NaoAnalisada
        {
            get { return NaoAnalisadaExpression.Evaluate(this); }
        }

        public bool Finalizada
        {
            get { return FinalizadaExpression.Evaluate(this); }
        }

        /// <summary>
        /// Writes through the Status setter, so the hooks and change events run, and nothing
        /// happens when the stored value already equals the member's int value. The three boolean
        /// properties reflect the new status at once.
        /// </summary>
        public void SetStatus(StatusAnexoPendencia status)
        {
            this.Status = (int)status;
        }



        /// <summary>
        /// Backing fields written by the setters below. The association setters also write the key
        /// fields directly, skipping the key setters.
        /// </summary>
        private int _Id;
        
        private int _IdProposta;
        
        private int _IdAnexo;
        
        private int _IdColaboradorMarcouComoPendencia;
        
        /// <summary>
        /// Nullable because a row can have no Usuario. Clearing the Usuario reference sets this key
        /// to null, whereas clearing any of the other four references sets its key to 0.
        /// </summary>
        private System.Nullable<int> _IdUsuarioAnexou;
        
        private int _IdTipoPendencia;
        
        private int _Status;
        
        private System.DateTime _DataMarcadoComoPendencia;
        
        private System.Nullable<System.DateTime> _DataAnexado;
        
        private System.Nullable<System.DateTime> _DataFinalizado;
        
        private string _Motivo;
        
        private System.Nullable<int> _Prazo;
        
        /// <summary>
        /// One reference per foreign key; HasLoadedOrAssignedValue on each one locks the matching
        /// key setter.
        /// </summary>
        private EntityRef<Anexo> _Anexo;
        
        private EntityRef<Colaborador> _Colaborador;
        
        private EntityRef<Proposta> _Proposta;
        
        private EntityRef<TipoPendencia> _TipoPendencia;
        
        private EntityRef<Usuario> _Usuario;
        
        #region Extensibility Method Definitions
        /// <summary>
        /// Hooks run only by the scalar setters; the association setters, and the key writes they
        /// perform, call none of them.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnIdPropostaChanging(int value);
        partial void OnIdPropostaChanged();
        partial void OnIdAnexoChanging(int value);
        partial void OnIdAnexoChanged();
        partial void OnIdColaboradorMarcouComoPendenciaChanging(int value);
        partial void OnIdColaboradorMarcouComoPendenciaChanged();
        partial void OnIdUsuarioAnexouChanging(System.Nullable<int> value);
        partial void OnIdUsuarioAnexouChanged();
        partial void OnIdTipoPendenciaChanging(int value);
        partial void OnIdTipoPendenciaChanged();
        partial void OnStatusChanging(int value);
        partial void OnStatusChanged();
        partial void OnDataMarcadoComoPendenciaChanging(System.DateTime value);
        partial void OnDataMarcadoComoPendenciaChanged();
        partial void OnDataAnexadoChanging(System.Nullable<System.DateTime> value);
        partial void OnDataAnexadoChanged();
        partial void OnDataFinalizadoChanging(System.Nullable<System.DateTime> value);
        partial void OnDataFinalizadoChanged();
        partial void OnMotivoChanging(string value);
        partial void OnMotivoChanged();
        partial void OnPrazoChanging(System.Nullable<int> value);
        partial void OnPrazoChanged();
        #endregion
        
        /// <summary>
        /// Starts all five references empty with no source, so every key setter stays open until
        /// its reference is loaded or assigned.
        /// </summary>
        public PendenciaAnexo()
        {
            this._Anexo = default(EntityRef<Anexo>);
            this._Colaborador = default(EntityRef<Colaborador>);
            this._Proposta = default(EntityRef<Proposta>);
            this._TipoPendencia = default(EntityRef<TipoPendencia>);
            this._Usuario = default(EntityRef<Usuario>);
        }
        
        /// <summary>
        /// Identity key generated by the database, written back after insert and, like every column
        /// here, left out of update conflict checks.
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
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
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
                    // The same lock applies to every key setter here: once Proposta is loaded or
                    // assigned, changing IdProposta throws, and the caller must reassign Proposta
                    // instead.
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdAnexo", DbType="Int NOT NULL")]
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
                    this.OnIdAnexoChanging(value);
                    this.SendPropertyChanging();
                    this._IdAnexo = value;
                    this.SendPropertyChanged("IdAnexo");
                    this.OnIdAnexoChanged();
                }
            }
        }
        
        /// <summary>
        /// Joined to Colaborador.IdUsuario rather than to an Id column, as the Colaborador
        /// association declares.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdColaboradorMarcouComoPendencia", DbType="Int NOT NULL")]
        public int IdColaboradorMarcouComoPendencia
        {
            get
            {
                return this._IdColaboradorMarcouComoPendencia;
            }
            set
            {
                if ((this._IdColaboradorMarcouComoPendencia != value))
                {
                    if (this._Colaborador.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnIdColaboradorMarcouComoPendenciaChanging(value);
                    this.SendPropertyChanging();
                    this._IdColaboradorMarcouComoPendencia = value;
                    this.SendPropertyChanged("IdColaboradorMarcouComoPendencia");
                    this.OnIdColaboradorMarcouComoPendenciaChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdUsuarioAnexou", DbType="Int")]
        public System.Nullable<int> IdUsuarioAnexou
        {
            get
            {
                return this._IdUsuarioAnexou;
            }
            set
            {
                // Comparison of nullables: going from null to a value or back counts as a change;
                // null to null does not.
                if ((this._IdUsuarioAnexou != value))
                {
                    if (this._Usuario.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnIdUsuarioAnexouChanging(value);
                    this.SendPropertyChanging();
                    this._IdUsuarioAnexou = value;
                    this.SendPropertyChanged("IdUsuarioAnexou");
                    this.OnIdUsuarioAnexouChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_IdTipoPendencia", DbType="Int NOT NULL")]
        public int IdTipoPendencia
        {
            get
            {
                return this._IdTipoPendencia;
            }
            set
            {
                if ((this._IdTipoPendencia != value))
                {
                    if (this._TipoPendencia.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnIdTipoPendenciaChanging(value);
                    this.SendPropertyChanging();
                    this._IdTipoPendencia = value;
                    this.SendPropertyChanged("IdTipoPendencia");
                    this.OnIdTipoPendenciaChanged();
                }
            }
        }
        
        /// <summary>
        /// Raw integer column behind SemAnexo, NaoAnalisada and Finalizada. Assigning it directly
        /// bypasses the enum, but those properties still update because they read this field.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Status", DbType="Int NOT NULL")]
        public int Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                // No-op when unchanged. Otherwise the change event names only Status, not the
                // boolean properties derived from it.
                if ((this._Status != value))
                {
                    this.OnStatusChanging(value);
                    this.SendPropertyChanging();
                    this._Status = value;
                    this.SendPropertyChanged("Status");
                    this.OnStatusChanged();
                }
            }
        }
        
        /// <summary>
        /// Not nullable, so it must be set before insert: the default DateTime value lies below the
        /// earliest value a SQL datetime column accepts.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataMarcadoComoPendencia", DbType="DateTime NOT NULL")]
        public System.DateTime DataMarcadoComoPendencia
        {
            get
            {
                return this._DataMarcadoComoPendencia;
            }
            set
            {
                if ((this._DataMarcadoComoPendencia != value))
                {
                    this.OnDataMarcadoComoPendenciaChanging(value);
                    this.SendPropertyChanging();
                    this._DataMarcadoComoPendencia = value;
                    this.SendPropertyChanged("DataMarcadoComoPendencia");
                    this.OnDataMarcadoComoPendenciaChanged();
                }
            }
        }
        
        /// <summary>
        /// Nullable DateTime column; null leaves it empty. SetStatus does not touch this field or
        /// DataFinalizado.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataAnexado", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataAnexado
        {
            get
            {
                return this._DataAnexado;
            }
            set
            {
                if ((this._DataAnexado != value))
                {
                    this.OnDataAnexadoChanging(value);
                    this.SendPropertyChanging();
                    this._DataAnexado = value;
                    this.SendPropertyChanged("DataAnexado");
                    this.OnDataAnexadoChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_DataFinalizado", DbType="DateTime")]
        public System.Nullable<System.DateTime> DataFinalizado
        {
            get
            {
                return this._DataFinalizado;
            }
            set
            {
                if ((this._DataFinalizado != value))
                {
                    this.OnDataFinalizadoChanging(value);
                    this.SendPropertyChanging();
                    this._DataFinalizado = value;
                    this.SendPropertyChanged("DataFinalizado");
                    this.OnDataFinalizadoChanged();
                }
            }
        }
        
        /// <summary>
        /// VarChar(MAX) NOT NULL with CanBeNull=false: Motivo must hold a string, of any length,
        /// before the row is submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Motivo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
        public string Motivo
        {
            get
            {
                return this._Motivo;
            }
            set
            {
                if ((this._Motivo != value))
                {
                    this.OnMotivoChanging(value);
                    this.SendPropertyChanging();
                    this._Motivo = value;
                    this.SendPropertyChanged("Motivo");
                    this.OnMotivoChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(UpdateCheck=UpdateCheck.Never, Storage="_Prazo", DbType="Int")]
        public System.Nullable<int> Prazo
        {
            get
            {
                return this._Prazo;
            }
            set
            {
                if ((this._Prazo != value))
                {
                    this.OnPrazoChanging(value);
                    this.SendPropertyChanging();
                    this._Prazo = value;
                    this.SendPropertyChanged("Prazo");
                    this.OnPrazoChanged();
                }
            }
        }
        
        /// <summary>
        /// Anexo reference keyed by IdAnexo against Anexo.Id. Its setter follows the same steps as
        /// the other four association setters.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Anexo_PendenciaAnexo", Storage="_Anexo", ThisKey="IdAnexo", OtherKey="Id", IsForeignKey=true)]
        public Anexo Anexo
        {
            get
            {
                return this._Anexo.Entity;
            }
            set
            {
                Anexo previousValue = this._Anexo.Entity;
                // Runs on a real change or on the first assignment of an untouched reference.
                // Assigning null to a new object therefore marks Anexo as assigned and sets
                // IdAnexo to 0.
                if (((previousValue != value) 
                            || (this._Anexo.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The old parent is detached in two steps, reference first and collection
                        // second, so a null assignment that re-enters from that collection finds
                        // the guard already satisfied.
                        this._Anexo.Entity = null;
                        previousValue.PendenciaAnexos.Remove(this);
                    }
                    this._Anexo.Entity = value;
                    if ((value != null))
                    {
                        value.PendenciaAnexos.Add(this);
                        // Copies the parent's Id into the key directly: an Anexo with Id 9 makes
                        // IdAnexo 9 without calling the IdAnexo setter or its hooks.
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
        
        /// <summary>
        /// Colaborador reference whose key comes from IdUsuario of the parent.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Colaborador_PendenciaAnexo", Storage="_Colaborador", ThisKey="IdColaboradorMarcouComoPendencia", OtherKey="IdUsuario", IsForeignKey=true)]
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
                    // Raised before any field changes, so listeners still see the old Colaborador
                    // and key.
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Colaborador.Entity = null;
                        previousValue.PendenciaAnexos.Remove(this);
                    }
                    this._Colaborador.Entity = value;
                    if ((value != null))
                    {
                        value.PendenciaAnexos.Add(this);
                        // For example, a Colaborador whose IdUsuario is 5 sets
                        // IdColaboradorMarcouComoPendencia to 5.
                        this._IdColaboradorMarcouComoPendencia = value.IdUsuario;
                    }
                    else
                    {
                        this._IdColaboradorMarcouComoPendencia = default(int);
                    }
                    this.SendPropertyChanged("Colaborador");
                }
            }
        }
        
        /// <summary>
        /// Proposta reference keyed by IdProposta against Proposta.Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Proposta_PendenciaAnexo", Storage="_Proposta", ThisKey="IdProposta", OtherKey="Id", IsForeignKey=true)]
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
                        previousValue.PendenciaAnexos.Remove(this);
                    }
                    this._Proposta.Entity = value;
                    if ((value != null))
                    {
                        value.PendenciaAnexos.Add(this);
                        // The key takes the Proposta's Id as it is at assignment time; this setter
                        // does not copy later changes to that Id.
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
        
        /// <summary>
        /// TipoPendencia reference keyed by IdTipoPendencia against TipoPendencia.Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="TipoPendencia_PendenciaAnexo", Storage="_TipoPendencia", ThisKey="IdTipoPendencia", OtherKey="Id", IsForeignKey=true)]
        public TipoPendencia TipoPendencia
        {
            get
            {
                return this._TipoPendencia.Entity;
            }
            set
            {
                TipoPendencia previousValue = this._TipoPendencia.Entity;
                if (((previousValue != value) 
                            || (this._TipoPendencia.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._TipoPendencia.Entity = null;
                        previousValue.PendenciaAnexos.Remove(this);
                    }
                    this._TipoPendencia.Entity = value;
                    if ((value != null))
                    {
                        value.PendenciaAnexos.Add(this);
                        this._IdTipoPendencia = value.Id;
                    }
                    else
                    {
                        this._IdTipoPendencia = default(int);
                    }
                    this.SendPropertyChanged("TipoPendencia");
                }
            }
        }
        
        /// <summary>
        /// Usuario reference keyed by the nullable IdUsuarioAnexou against Usuario.Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Usuario_PendenciaAnexo", Storage="_Usuario", ThisKey="IdUsuarioAnexou", OtherKey="Id", IsForeignKey=true)]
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
                        previousValue.PendenciaAnexos.Remove(this);
                    }
                    this._Usuario.Entity = value;
                    if ((value != null))
                    {
                        value.PendenciaAnexos.Add(this);
                        // The parent's int Id converts implicitly to the nullable key.
                        this._IdUsuarioAnexou = value.Id;
                    }
                    else
                    {
                        // Clearing the Usuario leaves IdUsuarioAnexou null, while clearing any of
                        // the other four references sets its key to 0.
                        this._IdUsuarioAnexou = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Usuario");
                }
            }
        }

        #region INotifyPropertyChanging
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// A single static instance with an empty name is reused for every PropertyChanging event,
        /// so listeners learn that something will change but not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Creates a new argument object on each call, carrying the property name. Reference
        /// setters pass the reference name even though they also change a key field.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
