/*
 * Maps a row of the dbo.Proagro table, keyed by proposal id, to an entity that LINQ to SQL can
 * track, and adds status checks and accessors that follow the "current" foreign keys to the latest
 * result of each stage. Column setters skip equal values and raise PropertyChanging before the
 * write and PropertyChanged after it, so a data context can track edits. Key setters throw once
 * their matching reference is loaded or assigned. Reference setters unlink the old entity, link
 * the new one, and copy its key into the backing id field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using DraleVel.Domain.Excecoes;
using DraleVel.Enumeradores;
using DraleVel.Models;

namespace TelroZa.Context
{
    /// <summary>
    /// MetadataType points data-annotation readers at the empty nested ProagroMetadata class, so it
    /// contributes no annotations at present.
    /// </summary>
    [MetadataType(typeof(Proagro.ProagroMetadata))]
    [Table(Name = "dbo.Proagro")]
    public class Proagro : IProagro, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Every SendPropertyChanging call shares this instance; the empty property name tells
        /// listeners that the object is changing without naming a member.
        /// </summary>
        private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        /// <summary>
        /// Primary key and also the foreign key to Proposta, so there is at most one Proagro per
        /// proposal id.
        /// </summary>
        private int _IdProposta;
        private DateTime _DataCriacao;
        /// <summary>
        /// Holds a StatusProagro value as an int; it is read through the Esta* helpers or the
        /// IProagro.Status cast.
        /// </summary>
        private int _Status;
        private DateTime? _DataFinalizado;
        /// <summary>
        /// These ids point at the current record of each stage. Each is the key behind the matching
        /// EntityRef below, and its setter throws once that reference is loaded or assigned.
        /// </summary>
        private int? _IdSolicitacaoAtual;
        private int? _IdComplementoGerenteTecnicoAtual;
        private int? _IdLaudoAssinadoAtual;
        private int? _IdEnvioGerenciaAtual;
        /// <summary>
        /// Holds every solicitation of this Proagro, while _ProagroSolicitacao below holds only the
        /// current one.
        /// </summary>
        private EntitySet<ProagroSolicitacao> _ProagroSolicitacaos;
        private EntityRef<ProagroSolicitacaoDesistencia> _ProagroSolicitacaoDesistencia;
        private EntityRef<ProagroComplementoGerenteTecnico> _ProagroComplementoGerenteTecnico;
        private EntityRef<ProagroEnvioGerencia> _ProagroEnvioGerencia;
        private EntityRef<ProagroLaudoAssinado> _ProagroLaudoAssinado;
        private EntityRef<ProagroSolicitacao> _ProagroSolicitacao;
        private EntityRef<Proposta> _Proposta;

        #region Status

        /// <summary>
        /// Writes through the Status property so that change notification fires; passing the status
        /// already stored does nothing.
        /// </summary>
        public void SetStatus(StatusProagro status)
        {
            Status = (int)status;
        }

        /// <summary>
        /// With deveEstar false this is a plain test. With deveEstar true it throws
        /// ExpectedException instead of returning false, so a caller can use it as a guard before a
        /// transition.
        /// </summary>
        public bool EstaEmAnaliseTecnica(bool deveEstar = false)
        {
            return EstaNoStatus(StatusProagro.AnaliseTecnica, deveEstar, "em análise da ASTEC");
        }

        public bool EstaEmAnaliseSolicitacao(bool deveEstar = false)
        {
            return EstaNoStatus(StatusProagro.AnaliseSolicitacao, deveEstar, "em análise da solicitação");
        }

        internal bool EstaEmAnaliseFinalSolicitacao(bool deveEstar = false)
        {
            return EstaNoStatus(StatusProagro.AnaliseFinalSolicitacao, deveEstar, "em análise final da solicitação");
        }

        internal bool EstaEmComplementoGerenteTecnico(bool deveEstar = false)
        {
            return EstaNoStatus(StatusProagro.AnaliseGerenteTecnico, deveEstar, "disponível para o complemento do gerente técnico");
        }

        internal bool EstaEmLaudoAssinado(bool deveEstar = false)
        {
            return EstaNoStatus(StatusProagro.LaudoAssinado, deveEstar, "pendente de reenvio do laudo");
        }

        internal bool EstaEmConferenciaDoLaudoAssinado(bool deveEstar = false)
        {
            return EstaNoStatus(StatusProagro.ConferenciaLaudoAssinado, deveEstar, "pendente de conferência de laudo assinado");
        }

        /// <summary>
        /// Shared body of every Esta* check: the result is true only when the stored int equals
        /// (int)status. descricaoStatus only builds the message, for example "Proagro não está em
        /// análise da ASTEC!".
        /// </summary>
        private bool EstaNoStatus(StatusProagro status, bool deveEstar, string descricaoStatus)
        {
            bool estaNoStatus = Status == (int)status;

            // Only deveEstar true combined with a mismatch throws; a match returns true whatever
            // deveEstar is.
            if (deveEstar && !estaNoStatus)
                throw new ExpectedException($"Proagro não está {descricaoStatus}!");

            return estaNoStatus;
        }



        #endregion

        #region Resultados

        /// <summary>
        /// Follows the current solicitation to its analysis. The result is null when no current
        /// solicitation is linked or it has no analysis. Reading the reference may load it from the
        /// database when the entity is attached to a context.
        /// </summary>
        public ProagroAnaliseSolicitacao AnaliseSolicitacaoAtual()
        {
            return ProagroSolicitacao?.ProagroAnaliseSolicitacao;
        }

        /// <summary>
        /// The final analysis is reached through the current technical-manager complement, not
        /// through the solicitation.
        /// </summary>
        public ProagroAnaliseFinalSolicitacao AnaliseFinalSolicitacaoAtual()
        {
            return ProagroComplementoGerenteTecnico?.ProagroAnaliseFinalSolicitacao;
        }

        public ProagroConferenciaLaudoAssinado ConferenciaLaudoAssinadoAtual()
        {
            return ProagroLaudoAssinado?.ProagroConferenciaLaudoAssinado;
        }

        /// <summary>
        /// CartaDefesaAtual and ReenvioSumulaAtual both start from this result, so all three return
        /// null when no dispatch or no sumula is linked.
        /// </summary>
        public ProagroSumula SumulaAtual()
        {
            return ProagroEnvioGerencia?.ProagroSumula;
        }

        public ProagroCartaDefesa CartaDefesaAtual()
        {
            return SumulaAtual()?.ProagroCartaDefesa;
        }

        public ProagroReenvioSumula ReenvioSumulaAtual()
        {
            return SumulaAtual()?.ProagroReenvioSumula;
        }


        #endregion

        #region Implementações

        /// <summary>
        /// Explicit implementations expose the typed proposal and cast the stored int to
        /// StatusProagro. An int with no named enum member still casts without error.
        /// </summary>
        IProposta IProagro.Proposta => Proposta;
        StatusProagro IProagro.Status => (StatusProagro)Status;

        #endregion

        #region Mapeamento

        /// <summary>
        /// Sets up the collection with its attach/detach callbacks and leaves each single reference
        /// unassigned. Because of that, the first assignment to each reference, even of null, is
        /// never skipped by its setter's equality shortcut.
        /// </summary>
        public Proagro()
        {
            _ProagroSolicitacaos = new EntitySet<ProagroSolicitacao>(attach_ProagroSolicitacaos, detach_ProagroSolicitacaos);
            _ProagroSolicitacaoDesistencia = default(EntityRef<ProagroSolicitacaoDesistencia>);
            _ProagroComplementoGerenteTecnico = default(EntityRef<ProagroComplementoGerenteTecnico>);
            _ProagroEnvioGerencia = default(EntityRef<ProagroEnvioGerencia>);
            _ProagroLaudoAssinado = default(EntityRef<ProagroLaudoAssinado>);
            _ProagroSolicitacao = default(EntityRef<ProagroSolicitacao>);
            _Proposta = default(EntityRef<Proposta>);
        }

        /// <summary>
        /// UpdateCheck.Never on every column keeps these values out of the concurrency check when
        /// an update is submitted.
        /// </summary>
        [Column(Storage = "_IdProposta", DbType = "Int NOT NULL", IsPrimaryKey = true, UpdateCheck = UpdateCheck.Never)]
        public int IdProposta
        {
            get { return _IdProposta; }
            set
            {
                if (_IdProposta == value)
                    return;

                // Once Proposta is loaded or set, the key must change through that reference.
                // Writing the id directly would leave the two out of step, so the setter throws.
                if (_Proposta.HasLoadedOrAssignedValue)
                    throw new ForeignKeyReferenceAlreadyHasValueException();

                // Changing is raised before the write, so a tracking context sees the object
                // before it is modified.
                SendPropertyChanging();
                _IdProposta = value;
                SendPropertyChanged("IdProposta");
            }
        }

        [Column(Storage = "_DataCriacao", DbType = "DateTime NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public DateTime DataCriacao
        {
            get { return _DataCriacao; }
            set
            {
                if (_DataCriacao == value)
                    return;

                SendPropertyChanging();
                _DataCriacao = value;
                SendPropertyChanged("DataCriacao");
            }
        }

        [Column(Storage = "_Status", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int Status
        {
            get { return _Status; }
            set
            {
                if (_Status == value)
                    return;

                SendPropertyChanging();
                _Status = value;
                SendPropertyChanged("Status");
            }
        }

        [Column(Storage = "_DataFinalizado", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public DateTime? DataFinalizado
        {
            get { return _DataFinalizado; }
            set
            {
                if (_DataFinalizado == value)
                    return;

                SendPropertyChanging();
                _DataFinalizado = value;
                SendPropertyChanged("DataFinalizado");
            }
        }

        [Column(Storage = "_IdSolicitacaoAtual", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? IdSolicitacaoAtual
        {
            get { return _IdSolicitacaoAtual; }
            set
            {
                if (_IdSolicitacaoAtual == value)
                    return;

                // Same guard as on IdProposta: once the current solicitation reference is loaded
                // or set, change it through ProagroSolicitacao instead.
                if (_ProagroSolicitacao.HasLoadedOrAssignedValue)
                    throw new ForeignKeyReferenceAlreadyHasValueException();

                SendPropertyChanging();
                _IdSolicitacaoAtual = value;
                SendPropertyChanged("IdSolicitacaoAtual");
            }
        }

        [Column(Storage = "_IdComplementoGerenteTecnicoAtual", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? IdComplementoGerenteTecnicoAtual
        {
            get { return _IdComplementoGerenteTecnicoAtual; }
            set
            {
                if (_IdComplementoGerenteTecnicoAtual == value)
                    return;

                if (_ProagroComplementoGerenteTecnico.HasLoadedOrAssignedValue)
                    throw new ForeignKeyReferenceAlreadyHasValueException();

                SendPropertyChanging();
                _IdComplementoGerenteTecnicoAtual = value;
                SendPropertyChanged("IdComplementoGerenteTecnicoAtual");
            }
        }

        [Column(Storage = "_IdLaudoAssinadoAtual", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? IdLaudoAssinadoAtual
        {
            get { return _IdLaudoAssinadoAtual; }
            set
            {
                if (_IdLaudoAssinadoAtual == value)
                    return;

                if (_ProagroLaudoAssinado.HasLoadedOrAssignedValue)
                    throw new ForeignKeyReferenceAlreadyHasValueException();

                SendPropertyChanging();
                _IdLaudoAssinadoAtual = value;
                SendPropertyChanged("IdLaudoAssinadoAtual");
            }
        }

        [Column(Storage = "_IdEnvioGerenciaAtual", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? IdEnvioGerenciaAtual
        {
            get { return _IdEnvioGerenciaAtual; }
            set
            {
                if (_IdEnvioGerenciaAtual == value)
                    return;

                if (_ProagroEnvioGerencia.HasLoadedOrAssignedValue)
                    throw new ForeignKeyReferenceAlreadyHasValueException();

                SendPropertyChanging();
                _IdEnvioGerenciaAtual = value;
                SendPropertyChanged("IdEnvioGerenciaAtual");
            }
        }

        [System.Data.Linq.Mapping.Association(Name = "Proagro_ProagroSolicitacao", Storage = "_ProagroSolicitacaos", ThisKey = "IdProposta", OtherKey = "IdProagro")]
        public EntitySet<ProagroSolicitacao> ProagroSolicitacaos
        {
            get { return _ProagroSolicitacaos; }
            // Assign keeps the same EntitySet instance and replaces its contents, so the attach
            // and detach callbacks run for the items involved.
            set { _ProagroSolicitacaos.Assign(value); }
        }

        /// <summary>
        /// Desistencia is the child side of this link. It is matched by its IdProagro against this
        /// IdProposta, and because IsForeignKey is false the setter changes no local id and only
        /// fixes the back reference.
        /// </summary>
        [System.Data.Linq.Mapping.Association(Name = "Proagro_ProagroSolicitacaoDesistencia", Storage = "_ProagroSolicitacaoDesistencia", ThisKey = "IdProposta", OtherKey = "IdProagro", IsUnique = true, IsForeignKey = false)]
        public ProagroSolicitacaoDesistencia ProagroSolicitacaoDesistencia
        {
            get { return _ProagroSolicitacaoDesistencia.Entity; }
            set
            {
                ProagroSolicitacaoDesistencia anterior = _ProagroSolicitacaoDesistencia.Entity;
                // If the value is the same entity and the reference is already loaded or assigned,
                // there is nothing to do. An untouched reference still goes through, so assigning
                // null marks it as assigned.
                if (anterior == value && _ProagroSolicitacaoDesistencia.HasLoadedOrAssignedValue)
                    return;

                SendPropertyChanging();
                // The reference is cleared first, so when anterior.Proagro is set to null this
                // side already points nowhere.
                if (anterior != null)
                {
                    _ProagroSolicitacaoDesistencia.Entity = null;
                    anterior.Proagro = null;
                }

                _ProagroSolicitacaoDesistencia.Entity = value;
                if (value != null)
                    value.Proagro = this;

                SendPropertyChanged("ProagroSolicitacaoDesistencia");
            }
        }

        /// <summary>
        /// Here this entity holds the foreign key, so linking a complement also copies its Id into
        /// IdComplementoGerenteTecnicoAtual, and unlinking sets that id to null.
        /// </summary>
        [System.Data.Linq.Mapping.Association(Name = "ProagroComplementoGerenteTecnico_Proagro", Storage = "_ProagroComplementoGerenteTecnico", ThisKey = "IdComplementoGerenteTecnicoAtual", OtherKey = "Id", IsForeignKey = true)]
        public ProagroComplementoGerenteTecnico ProagroComplementoGerenteTecnico
        {
            get { return _ProagroComplementoGerenteTecnico.Entity; }
            set
            {
                ProagroComplementoGerenteTecnico anterior = _ProagroComplementoGerenteTecnico.Entity;
                if (anterior == value && _ProagroComplementoGerenteTecnico.HasLoadedOrAssignedValue)
                    return;

                SendPropertyChanging();
                if (anterior != null)
                {
                    _ProagroComplementoGerenteTecnico.Entity = null;
                    // Removes this Proagro from the old complement's Proagros collection so that
                    // both sides stay in step.
                    anterior.Proagros.Remove(this);
                }

                _ProagroComplementoGerenteTecnico.Entity = value;
                if (value != null)
                {
                    value.Proagros.Add(this);
                    // Written to the backing field, skipping the property setter, whose guard
                    // would throw now that the reference is assigned.
                    _IdComplementoGerenteTecnicoAtual = value.Id;
                }
                else
                {
                    _IdComplementoGerenteTecnicoAtual = null;
                }

                SendPropertyChanged("ProagroComplementoGerenteTecnico");
            }
        }

        /// <summary>
        /// Same pattern as the complement: the linked dispatch's Id becomes IdEnvioGerenciaAtual,
        /// which SumulaAtual relies on.
        /// </summary>
        [System.Data.Linq.Mapping.Association(Name = "ProagroEnvioGerencia_Proagro", Storage = "_ProagroEnvioGerencia", ThisKey = "IdEnvioGerenciaAtual", OtherKey = "Id", IsForeignKey = true)]
        public ProagroEnvioGerencia ProagroEnvioGerencia
        {
            get { return _ProagroEnvioGerencia.Entity; }
            set
            {
                ProagroEnvioGerencia anterior = _ProagroEnvioGerencia.Entity;
                if (anterior == value && _ProagroEnvioGerencia.HasLoadedOrAssignedValue)
                    return;

                SendPropertyChanging();
                if (anterior != null)
                {
                    _ProagroEnvioGerencia.Entity = null;
                    anterior.Proagros.Remove(this);
                }

                _ProagroEnvioGerencia.Entity = value;
                if (value != null)
                {
                    value.Proagros.Add(this);
                    _IdEnvioGerenciaAtual = value.Id;
                }
                else
                {
                    _IdEnvioGerenciaAtual = null;
                }

                SendPropertyChanged("ProagroEnvioGerencia");
            }
        }

        /// <summary>
        /// Same pattern for the signed report; assigning null also clears IdLaudoAssinadoAtual, so
        /// ConferenciaLaudoAssinadoAtual then returns null.
        /// </summary>
        [System.Data.Linq.Mapping.Association(Name = "ProagroLaudoAssinado_Proagro", Storage = "_ProagroLaudoAssinado", ThisKey = "IdLaudoAssinadoAtual", OtherKey = "Id", IsForeignKey = true)]
        public ProagroLaudoAssinado ProagroLaudoAssinado
        {
            get { return _ProagroLaudoAssinado.Entity; }
            set
            {
                ProagroLaudoAssinado anterior = _ProagroLaudoAssinado.Entity;
                if (anterior == value && _ProagroLaudoAssinado.HasLoadedOrAssignedValue)
                    return;

                SendPropertyChanging();
                if (anterior != null)
                {
                    _ProagroLaudoAssinado.Entity = null;
                    anterior.Proagros.Remove(this);
                }

                _ProagroLaudoAssinado.Entity = value;
                if (value != null)
                {
                    value.Proagros.Add(this);
                    _IdLaudoAssinadoAtual = value.Id;
                }
                else
                {
                    _IdLaudoAssinadoAtual = null;
                }

                SendPropertyChanged("ProagroLaudoAssinado");
            }
        }

        /// <summary>
        /// This links only the current solicitation through IdSolicitacaoAtual. It is separate from
        /// the ProagroSolicitacaos collection, which is matched by IdProagro.
        /// </summary>
        [System.Data.Linq.Mapping.Association(Name = "ProagroSolicitacao_Proagro", Storage = "_ProagroSolicitacao", ThisKey = "IdSolicitacaoAtual", OtherKey = "Id", IsForeignKey = true)]
        public ProagroSolicitacao ProagroSolicitacao
        {
            get { return _ProagroSolicitacao.Entity; }
            set
            {
                ProagroSolicitacao anterior = _ProagroSolicitacao.Entity;
                if (anterior == value && _ProagroSolicitacao.HasLoadedOrAssignedValue)
                    return;

                SendPropertyChanging();
                if (anterior != null)
                {
                    _ProagroSolicitacao.Entity = null;
                    anterior.Proagros.Remove(this);
                }

                _ProagroSolicitacao.Entity = value;
                if (value != null)
                {
                    value.Proagros.Add(this);
                    _IdSolicitacaoAtual = value.Id;
                }
                else
                {
                    _IdSolicitacaoAtual = null;
                }

                SendPropertyChanged("ProagroSolicitacao");
            }
        }

        /// <summary>
        /// One-to-one parent link. Its back reference on Proposta is a single Proagro property
        /// rather than a collection.
        /// </summary>
        [System.Data.Linq.Mapping.Association(Name = "Proposta_Proagro", Storage = "_Proposta", ThisKey = "IdProposta", OtherKey = "Id", IsForeignKey = true)]
        public Proposta Proposta
        {
            get { return _Proposta.Entity; }
            set
            {
                Proposta anterior = _Proposta.Entity;
                if (anterior == value && _Proposta.HasLoadedOrAssignedValue)
                    return;

                SendPropertyChanging();
                if (anterior != null)
                {
                    _Proposta.Entity = null;
                    anterior.Proagro = null;
                }

                _Proposta.Entity = value;
                if (value != null)
                {
                    value.Proagro = this;
                    _IdProposta = value.Id;
                }
                else
                {
                    // Set to 0 rather than null because the primary key is a non-nullable int; an
                    // entity left unlinked carries key 0.
                    _IdProposta = 0;
                }

                SendPropertyChanged("Proposta");
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Null-conditional invoke: when there are no subscribers, nothing is raised.
            PropertyChanging?.Invoke(this, emptyChangingEventArgs);
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The EntitySet calls this when an item is added, so adding to ProagroSolicitacaos also
        /// sets that item's Proagro to this.
        /// </summary>
        private void attach_ProagroSolicitacaos(ProagroSolicitacao entity)
        {
            SendPropertyChanging();
            entity.Proagro = this;
        }

        /// <summary>
        /// The EntitySet calls this on removal; the item's Proagro is cleared, so it no longer
        /// points back here.
        /// </summary>
        private void detach_ProagroSolicitacaos(ProagroSolicitacao entity)
        {
            SendPropertyChanging();
            entity.Proagro = null;
        }

        #endregion

        /// <summary>
        /// Empty class named by the MetadataType attribute; annotations on properties here with
        /// matching names would apply to Proagro.
        /// </summary>
        public sealed class ProagroMetadata
        {
        }
    }
}
