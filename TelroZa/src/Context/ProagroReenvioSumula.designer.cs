using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using AssociationAttribute = System.Data.Linq.Mapping.AssociationAttribute;
using DraleVel.Models;
using TelroZa.Models.Entidades;
using PrivatraUtil3.Linq;

namespace TelroZa.Context
{
    /// <summary>
    /// Maps one resubmission per ProagroSumula. Its primary key IdProagroSumula is also the foreign
    /// key to ProagroSumula.IdProagroEnvioGerencia, so the link is one-to-one and the key comes
    /// from the parent.
    /// </summary>
    [MetadataType(typeof(ProagroReenvioSumulaMetadata))]
    [Table(Name = "dbo.ProagroReenvioSumula")]
    public class ProagroReenvioSumula : IProagroReenvioSumula, IObjetoComAnexos, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name. Every PropertyChanging raised here
        /// reports "something changed" rather than which property, so listeners cannot filter by
        /// name on this event.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _IdProagroSumula;

        private DateTime _DataCriacao;

        private int _IdColaborador;

        private bool _BemSucedido;

        private DateTime? _DataResultado;

        private EntitySet<ProagroReenvioSumulaAnexo> _ProagroReenvioSumulaAnexos;

        private EntityRef<Colaborador> _Colaborador;

        private EntityRef<ProagroSumula> _ProagroSumula;

        /// <summary>
        /// UpdateCheck.Never on every column means updates send no original values for conflict
        /// detection. A concurrent edit to the same row is overwritten without an error.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_IdProagroSumula", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IdProagroSumula
        {
            get
            {
                return this._IdProagroSumula;
            }
            set
            {
                // Assigning the same value raises no events and does not mark the entity as
                // changed.
                if (this._IdProagroSumula != value)
                {
                    // Once the ProagroSumula reference is loaded or assigned, the raw key is
                    // locked and changing it throws. Change it by assigning ProagroSumula instead,
                    // which keeps the key and the reference from disagreeing.
                    if (this._ProagroSumula.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdProagroSumula = value;
                    this.SendPropertyChanged("IdProagroSumula");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_DataCriacao", DbType = "DateTime NOT NULL")]
        public DateTime DataCriacao
        {
            get
            {
                return this._DataCriacao;
            }
            set
            {
                if (this._DataCriacao != value)
                {
                    this.SendPropertyChanging();
                    this._DataCriacao = value;
                    this.SendPropertyChanged("DataCriacao");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_IdColaborador", DbType = "Int NOT NULL")]
        public int IdColaborador
        {
            get
            {
                return this._IdColaborador;
            }
            set
            {
                if (this._IdColaborador != value)
                {
                    // Same lock as IdProagroSumula. After Colaborador is loaded or assigned, only
                    // the Colaborador setter may change this key.
                    if (this._Colaborador.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdColaborador = value;
                    this.SendPropertyChanged("IdColaborador");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_BemSucedido", DbType = "Bit NOT NULL")]
        public bool BemSucedido
        {
            get
            {
                return this._BemSucedido;
            }
            set
            {
                if (this._BemSucedido != value)
                {
                    this.SendPropertyChanging();
                    this._BemSucedido = value;
                    this.SendPropertyChanged("BemSucedido");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_DataResultado", DbType = "DateTime")]
        public DateTime? DataResultado
        {
            get
            {
                return this._DataResultado;
            }
            set
            {
                if (this._DataResultado != value)
                {
                    this.SendPropertyChanging();
                    this._DataResultado = value;
                    this.SendPropertyChanged("DataResultado");
                }
            }
        }

        /// <summary>
        /// The child key IdProagroReenvioSumula is matched against this row's IdProagroSumula, not
        /// a separate identity column. An attachment therefore follows whichever sumula this
        /// resubmission belongs to.
        /// </summary>
        [Association(Name = "ProagroReenvioSumula_ProagroReenvioSumulaAnexo", Storage = "_ProagroReenvioSumulaAnexos", ThisKey = "IdProagroSumula", OtherKey = "IdProagroReenvioSumula")]
        public EntitySet<ProagroReenvioSumulaAnexo> ProagroReenvioSumulaAnexos
        {
            get
            {
                return this._ProagroReenvioSumulaAnexos;
            }
            set
            {
                // Assign replaces the whole set. Each removed item goes through
                // detach_ProagroReenvioSumulaAnexos and each added one through
                // attach_ProagroReenvioSumulaAnexos, so the children's back references stay in
                // step.
                this._ProagroReenvioSumulaAnexos.Assign(value);
            }
        }

        [Association(Name = "Colaborador_ProagroReenvioSumula", Storage = "_Colaborador", ThisKey = "IdColaborador", OtherKey = "IdUsuario", IsForeignKey = true)]
        public Colaborador Colaborador
        {
            get
            {
                return this._Colaborador.Entity;
            }
            set
            {
                Colaborador entity = this._Colaborador.Entity;
                // The HasLoadedOrAssignedValue test lets a first assignment run even when it
                // equals the current value, including null. The reference then counts as assigned
                // and IdColaborador is locked.
                if (entity != value || !this._Colaborador.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (entity != null)
                    {
                        // The reference is cleared before removing from the old collection. When
                        // that removal's detach handler sets Colaborador back to null, the setter
                        // sees no change and returns, so the two sides do not recurse.
                        this._Colaborador.Entity = null;
                        entity.ProagroReenvioSumulas.Remove(this);
                    }
                    this._Colaborador.Entity = value;
                    if (value != null)
                    {
                        // The reference already holds value, so when Add's attach handler assigns
                        // this same Colaborador back, the setter is a no-op.
                        value.ProagroReenvioSumulas.Add(this);
                        this._IdColaborador = value.IdUsuario;
                    }
                    else
                    {
                        // Clearing the reference writes 0 into a NOT NULL column. Saving in this
                        // state stores 0 as IdColaborador rather than failing in this class.
                        this._IdColaborador = 0;
                    }
                    this.SendPropertyChanged("Colaborador");
                }
            }
        }

        [Association(Name = "ProagroSumula_ProagroReenvioSumula", Storage = "_ProagroSumula", ThisKey = "IdProagroSumula", OtherKey = "IdProagroEnvioGerencia", IsForeignKey = true)]
        public ProagroSumula ProagroSumula
        {
            get
            {
                return this._ProagroSumula.Entity;
            }
            set
            {
                ProagroSumula entity = this._ProagroSumula.Entity;
                if (entity != value || !this._ProagroSumula.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (entity != null)
                    {
                        this._ProagroSumula.Entity = null;
                        // A one-to-one link has no collection on the other side, so the old
                        // sumula's single back reference is cleared directly.
                        entity.ProagroReenvioSumula = null;
                    }
                    this._ProagroSumula.Entity = value;
                    if (value != null)
                    {
                        value.ProagroReenvioSumula = this;
                        // This also sets this row's primary key. Moving a resubmission to another
                        // sumula changes its identity, not just a link.
                        this._IdProagroSumula = value.IdProagroEnvioGerencia;
                    }
                    else
                    {
                        this._IdProagroSumula = 0;
                    }
                    this.SendPropertyChanged("ProagroSumula");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, ProagroReenvioSumula.emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void attach_ProagroReenvioSumulaAnexos(ProagroReenvioSumulaAnexo entity)
        {
            // The parent is reported as changing too, so the change tracker records the edit on
            // both ends of the link.
            this.SendPropertyChanging();
            entity.ProagroReenvioSumula = this;
        }

        private void detach_ProagroReenvioSumulaAnexos(ProagroReenvioSumulaAnexo entity)
        {
            this.SendPropertyChanging();
            entity.ProagroReenvioSumula = null;
        }

        IEnumerable<IVinculoAnexo> IObjetoComAnexos.Anexos { get { return this.ProagroReenvioSumulaAnexos; } }

        public ProagroReenvioSumula()
        {
            // The attach and detach callbacks are what keep
            // ProagroReenvioSumulaAnexo.ProagroReenvioSumula in step when items are added to or
            // removed from this set directly.
            this._ProagroReenvioSumulaAnexos = new EntitySet<ProagroReenvioSumulaAnexo>(new Action<ProagroReenvioSumulaAnexo>(this.attach_ProagroReenvioSumulaAnexos), new Action<ProagroReenvioSumulaAnexo>(this.detach_ProagroReenvioSumulaAnexos));
            // A default EntityRef is neither loaded nor assigned, so the key setters are free
            // until a reference is set or loaded.
            this._Colaborador = default(EntityRef<Colaborador>);
            this._ProagroSumula = default(EntityRef<ProagroSumula>);
        }
    }

    /// <summary>
    /// Matched to ProagroReenvioSumula through MetadataType by property name only. The String types
    /// here are not used, and only the Display names apply.
    /// </summary>
    public sealed class ProagroReenvioSumulaMetadata
    {

        [Display(Name = "Bem Sucedido")]
        public String BemSucedido { get; set; }


        [Display(Name = "Data do Resultado")]
        public String DataResultado { get; set; }

    }

    /// <summary>
    /// Link row between a resubmission and an Anexo. Its own Id is database-generated, so one
    /// attachment can appear more than once for the same resubmission.
    /// </summary>
    [Table(Name = "dbo.ProagroReenvioSumulaAnexo")]
    public class ProagroReenvioSumulaAnexo : IEntity, IVinculoAnexo, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _IdProagroReenvioSumula;

        private int _IdAnexo;

        private EntityRef<Anexo> _Anexo;

        private EntityRef<ProagroReenvioSumula> _ProagroReenvioSumula;

        /// <summary>
        /// Id is filled from the database after insert (AutoSync.OnInsert). Before SubmitChanges it
        /// is 0 on new rows.
        /// </summary>
        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_IdProagroReenvioSumula", DbType = "Int NOT NULL")]
        public int IdProagroReenvioSumula
        {
            get
            {
                return this._IdProagroReenvioSumula;
            }
            set
            {
                if (this._IdProagroReenvioSumula != value)
                {
                    if (this._ProagroReenvioSumula.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdProagroReenvioSumula = value;
                    this.SendPropertyChanged("IdProagroReenvioSumula");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_IdAnexo", DbType = "Int NOT NULL")]
        public int IdAnexo
        {
            get
            {
                return this._IdAnexo;
            }
            set
            {
                if (this._IdAnexo != value)
                {
                    // Locked once Anexo is loaded or assigned, as with the other foreign keys.
                    if (this._Anexo.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdAnexo = value;
                    this.SendPropertyChanged("IdAnexo");
                }
            }
        }

        [Association(Name = "Anexo_ProagroReenvioSumulaAnexo", Storage = "_Anexo", ThisKey = "IdAnexo", OtherKey = "Id", IsForeignKey = true)]
        public Anexo Anexo
        {
            get
            {
                return this._Anexo.Entity;
            }
            set
            {
                Anexo entity = this._Anexo.Entity;
                if (entity != value || !this._Anexo.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (entity != null)
                    {
                        // Same ordering as the other reference setters. Clearing first makes the
                        // detach handler's callback a no-op on the way back.
                        this._Anexo.Entity = null;
                        entity.ProagroReenvioSumulaAnexos.Remove(this);
                    }
                    this._Anexo.Entity = value;
                    if (value != null)
                    {
                        value.ProagroReenvioSumulaAnexos.Add(this);
                        this._IdAnexo = value.Id;
                    }
                    else
                    {
                        this._IdAnexo = 0;
                    }
                    this.SendPropertyChanged("Anexo");
                }
            }
        }

        [Association(Name = "ProagroReenvioSumula_ProagroReenvioSumulaAnexo", Storage = "_ProagroReenvioSumula", ThisKey = "IdProagroReenvioSumula", OtherKey = "IdProagroSumula", IsForeignKey = true)]
        public ProagroReenvioSumula ProagroReenvioSumula
        {
            get
            {
                return this._ProagroReenvioSumula.Entity;
            }
            set
            {
                ProagroReenvioSumula entity = this._ProagroReenvioSumula.Entity;
                if (entity != value || !this._ProagroReenvioSumula.HasLoadedOrAssignedValue)
                {
                    this.SendPropertyChanging();
                    if (entity != null)
                    {
                        this._ProagroReenvioSumula.Entity = null;
                        entity.ProagroReenvioSumulaAnexos.Remove(this);
                    }
                    this._ProagroReenvioSumula.Entity = value;
                    if (value != null)
                    {
                        value.ProagroReenvioSumulaAnexos.Add(this);
                        // Copies the parent's IdProagroSumula, which is the key the association is
                        // declared on.
                        this._IdProagroReenvioSumula = value.IdProagroSumula;
                    }
                    else
                    {
                        this._IdProagroReenvioSumula = 0;
                    }
                    this.SendPropertyChanged("ProagroReenvioSumula");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, ProagroReenvioSumulaAnexo.emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Exposes the typed Anexo through the interface without loading anything extra beyond the
        /// reference itself.
        /// </summary>
        IAnexo IVinculoAnexo.Anexo { get { return this.Anexo; } }

        public ProagroReenvioSumulaAnexo()
        {
            this._Anexo = default(EntityRef<Anexo>);
            this._ProagroReenvioSumula = default(EntityRef<ProagroReenvioSumula>);
        }
    }

    #region ProagroSolicitacao

    /// <summary>
    /// Versioned request. IdOriginal points to another ProagroSolicitacao, and the self-association
    /// maps that link from both ends.
    /// </summary>
    [Table(Name = "dbo.ProagroSolicitacao")]
    public class ProagroSolicitacao : IEntidadeVersionada, IProagroSolicitacao, IObjetoComAnexos, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _IdProagro;

        private int? _IdOriginal;

        /// <summary>
        /// Versao is a plain column. Nothing in this class derives it from IdOriginal or checks it
        /// against other rows.
        /// </summary>
        private int _Versao;

        private DateTime _DataCriacao;

        private DateTime? _DataEnvio;

        private string _Parecer;

        private EntitySet<Proagro> _Proagros;

        private EntityRef<ProagroAnaliseSolicitacao> _ProagroAnaliseSolicitacao;

        private EntitySet<ProagroAnexo> _ProagroAnexos;

        private EntitySet<ProagroSolicitacao> _ProagroSolicitacaos;

        private EntityRef<Proagro> _Proagro;

        private EntityRef<ProagroSolicitacao> _ProagroSolicitacao1;

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_IdProagro", DbType = "Int NOT NULL")]
        public int IdProagro
        {
            get
            {
                return this._IdProagro;
            }
            set
            {
                if (this._IdProagro != value)
                {
                    if (this._Proagro.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdProagro = value;
                    this.SendPropertyChanged("IdProagro");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_IdOriginal", DbType = "Int")]
        public int? IdOriginal
        {
            get
            {
                return this._IdOriginal;
            }
            set
            {
                // The nullable comparison treats null and null as equal, so clearing an already
                // empty IdOriginal raises nothing.
                if ((int?)value != this._IdOriginal)
                {
                    // Locked once ProagroSolicitacao1 is loaded or assigned. Change the previous
                    // version through that property.
                    if (this._ProagroSolicitacao1.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdOriginal = value;
                    this.SendPropertyChanged("IdOriginal");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_Versao", DbType = "Int NOT NULL")]
        public int Versao
        {
            get
            {
                return this._Versao;
            }
            set
            {
                if (this._Versao != value)
                {
                    this.SendPropertyChanging();
                    this._Versao = value;
                    this.SendPropertyChanged("Versao");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_DataCriacao", DbType = "DateTime NOT NULL")]
        public DateTime DataCriacao
        {
            get
            {
                return this._DataCriacao;
            }
            set
            {
                if (this._DataCriacao != value)
                {
                    this.SendPropertyChanging();
                    this._DataCriacao = value;
                    this.SendPropertyChanged("DataCriacao");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_DataEnvio", DbType = "DateTime")]
        public DateTime? DataEnvio
        {
            get
            {
                return this._DataEnvio;
            }
            set
            {
                if (this._DataEnvio != value)
                {
                    this.SendPropertyChanging();
                    this._DataEnvio = value;
                    this.SendPropertyChanged("DataEnvio");
                }
            }
        }

        [Column(UpdateCheck = UpdateCheck.Never, Storage = "_Parecer", DbType = "VarChar(MAX)")]
        public string Parecer
        {
            get
            {
                return this._Parecer;
            }
            set
            {
                if (this._Parecer != value)
                {
                    this.SendPropertyChanging();
                    this._Parecer = value;
                    this.SendPropertyChanged("Parecer");
                }
            }
        }

        /// <summary>
        /// Proagro rows whose IdSolicitacaoAtual equals this Id. This is a different link from the
        /// Proagro reference below, which uses IdProagro and IdProposta.
        /// </summary>
        [Association(Name = "ProagroSolicitacao_Proagro", Storage = "_Proagros", ThisKey = "Id", OtherKey = "IdSolicitacaoAtual")]
        public EntitySet<Proagro> Proagros
        {
            get
            {
                return this._Proagros;
            }
            set
            {
                this._Proagros.Assign(value);
            }
        }

        /// <summary>
        /// IsForeignKey is false, so the key IdSolicitacao lives on the analysis row. This setter
        /// only updates the two references and never writes a key on this side.
        /// </summary>
        [Association(Name = "ProagroSolicitacao_ProagroAnaliseSolicitacao", Storage = "_ProagroAnaliseSolicitacao", ThisKey = "Id", OtherKey = "IdSolicitacao", IsUnique = true, IsForeignKey = false)]
        public ProagroAnaliseSolicitacao ProagroAnaliseSolicitacao
        {
            get
            {
                return this._ProagroAnaliseSolicitacao.Entity;
            }
            set
            {
                ProagroAnaliseSolicitacao entity = this._ProagroAnaliseSolicitacao.Entity;
                // A first assignment runs even if it equals the current value, so the reference
                // becomes assigned.
                if (entity != value || this._ProagroAnaliseSolicitacao.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (entity != null)
                    {
                        this._ProagroAnaliseSolicitacao.Entity = null;
                        // Clearing the old analysis's back reference keeps a single analysis
                        // pointing at this request.
                        entity.ProagroSolicitacao = null;
                    }
                    this._ProagroAnaliseSolicitacao.Entity = value;
                    if (value != null)
                    {
                        value.ProagroSolicitacao = this;
                    }
                    this.SendPropertyChanged("ProagroAnaliseSolicitacao");
                }
            }
        }

        [Association(Name = "ProagroSolicitacao_ProagroAnexo", Storage = "_ProagroAnexos", ThisKey = "Id", OtherKey = "IdSolicitacao")]
        public EntitySet<ProagroAnexo> ProagroAnexos
        {
            get
            {
                return this._ProagroAnexos;
            }
            set
            {
                this._ProagroAnexos.Assign(value);
            }
        }

        /// <summary>
        /// Requests whose IdOriginal is this Id, meaning the rows that name this request as their
        /// earlier version.
        /// </summary>
        [Association(Name = "ProagroSolicitacao_ProagroSolicitacao", Storage = "_ProagroSolicitacaos", ThisKey = "Id", OtherKey = "IdOriginal")]
        public EntitySet<ProagroSolicitacao> ProagroSolicitacaos
        {
            get
            {
                return this._ProagroSolicitacaos;
            }
            set
            {
                this._ProagroSolicitacaos.Assign(value);
            }
        }

        [Association(Name = "Proagro_ProagroSolicitacao", Storage = "_Proagro", ThisKey = "IdProagro", OtherKey = "IdProposta", IsForeignKey = true)]
        public Proagro Proagro
        {
            get
            {
                return this._Proagro.Entity;
            }
            set
            {
                Proagro entity = this._Proagro.Entity;
                if ((entity != value) || (this._Proagro.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((entity != null))
                    {
                        this._Proagro.Entity = null;
                        entity.ProagroSolicitacaos.Remove(this);
                    }
                    this._Proagro.Entity = value;
                    if ((value != null))
                    {
                        value.ProagroSolicitacaos.Add(this);
                        this._IdProagro = value.IdProposta;
                    }
                    else
                    {
                        // Clearing the reference writes 0 into the NOT NULL IdProagro column.
                        this._IdProagro = default(int);
                    }
                    this.SendPropertyChanged("Proagro");
                }
            }
        }

        /// <summary>
        /// The owning end of the self-association. A request's IdOriginal names the request exposed
        /// here and through VersaoAnterior.
        /// </summary>
        [Association(Name = "ProagroSolicitacao_ProagroSolicitacao", Storage = "_ProagroSolicitacao1", ThisKey = "IdOriginal", OtherKey = "Id", IsForeignKey = true)]
        public ProagroSolicitacao ProagroSolicitacao1
        {
            get
            {
                return this._ProagroSolicitacao1.Entity;
            }
            set
            {
                ProagroSolicitacao entity = this._ProagroSolicitacao1.Entity;
                if ((entity != value) || (this._ProagroSolicitacao1.HasLoadedOrAssignedValue == false))
                {
                    this.SendPropertyChanging();
                    if ((entity != null))
                    {
                        this._ProagroSolicitacao1.Entity = null;
                        // Clearing the reference first makes the detach_ProagroSolicitacaos
                        // callback triggered by Remove a no-op, which stops the self-association
                        // from recursing.
                        entity.ProagroSolicitacaos.Remove(this);
                    }
                    this._ProagroSolicitacao1.Entity = value;
                    if ((value != null))
                    {
                        value.ProagroSolicitacaos.Add(this);
                        // Copies the current Id of the earlier version. If that version has not
                        // been inserted yet, its Id is still 0 at this point.
                        this._IdOriginal = value.Id;
                    }
                    else
                    {
                        // Clearing stores null, which the nullable Int column allows. A request
                        // without a previous version has IdOriginal null.
                        this._IdOriginal = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("ProagroSolicitacao1");
                }
            }
        }

        /// <summary>
        /// Read-only alias of ProagroSolicitacao1 used as the earlier version. Reading it can
        /// trigger a deferred load.
        /// </summary>
        public ProagroSolicitacao VersaoAnterior { get { return this.ProagroSolicitacao1; } }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Shared empty-name arguments, as in the other entities. Listeners learn that a
                // change is coming but not which property.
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

        #region Attachment handlers
        private void attach_Proagros(Proagro entity)
        {
            this.SendPropertyChanging();
            // Adding to Proagros sets the Proagro's ProagroSolicitacao reference, which is the
            // link mapped by IdSolicitacaoAtual, not by IdProagro.
            entity.ProagroSolicitacao = this;
        }

        private void detach_Proagros(Proagro entity)
        {
            this.SendPropertyChanging();
            entity.ProagroSolicitacao = null;
        }

        private void attach_ProagroAnexos(ProagroAnexo entity)
        {
            this.SendPropertyChanging();
            entity.ProagroSolicitacao = this;
        }

        private void detach_ProagroAnexos(ProagroAnexo entity)
        {
            this.SendPropertyChanging();
            entity.ProagroSolicitacao = null;
        }

        private void attach_ProagroSolicitacaos(ProagroSolicitacao entity)
        {
            this.SendPropertyChanging();
            // Adding a request to ProagroSolicitacaos makes this request its previous version
            // through ProagroSolicitacao1.
            entity.ProagroSolicitacao1 = this;
        }

        private void detach_ProagroSolicitacaos(ProagroSolicitacao entity)
        {
            this.SendPropertyChanging();
            entity.ProagroSolicitacao1 = null;
        }
        #endregion
        /// <summary>
        /// Returns the live EntitySet. Enumerating it may load the attachments and reflects later
        /// additions and removals.
        /// </summary>
        IEnumerable<IVinculoAnexo> IObjetoComAnexos.Anexos { get { return this.ProagroAnexos; } }

        public ProagroSolicitacao()
        {
            // Every collection gets attach and detach callbacks so that direct Add and Remove
            // calls update the child's reference. Without them, only the reference setters would
            // keep both sides in step.
            this._Proagros = new EntitySet<Proagro>(new Action<Proagro>(this.attach_Proagros), new Action<Proagro>(this.detach_Proagros));
            this._ProagroAnaliseSolicitacao = default(EntityRef<ProagroAnaliseSolicitacao>);
            this._ProagroAnexos = new EntitySet<ProagroAnexo>(new Action<ProagroAnexo>(this.attach_ProagroAnexos), new Action<ProagroAnexo>(this.detach_ProagroAnexos));
            this._ProagroSolicitacaos = new EntitySet<ProagroSolicitacao>(new Action<ProagroSolicitacao>(this.attach_ProagroSolicitacaos), new Action<ProagroSolicitacao>(this.detach_ProagroSolicitacaos));
            this._Proagro = default(EntityRef<Proagro>);
            this._ProagroSolicitacao1 = default(EntityRef<ProagroSolicitacao>);
        }
    }
    #endregion
}
