/*
 * Maps one row of dbo.AnaliseTecnica through LINQ to SQL, keyed by the same IdProposta that links
 * it one-to-one to a Proposta. Every column setter raises PropertyChanging before writing and
 * PropertyChanged after, so a DataContext can track edits. The two association setters and the
 * four attach/detach callbacks keep both sides of each relationship in step, and they copy foreign
 * keys straight into the backing fields. AnexosNecessarios combines the attachments already linked
 * to this analysis with those that AnaliseTecnicaBLL requires for the proposal's loan type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using TelroZa.BLL;
using PrivatraUtil3;

namespace TelroZa.Context
{
    [Table(Name = "dbo.AnaliseTecnica")]
    public class AnaliseTecnica : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is reused for every changing event, so
        /// no allocation happens per set and listeners are not told which property is about to
        /// change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        /// <summary>
        /// The Column attributes point at these fields through Storage, so LINQ to SQL fills them
        /// directly when it loads a row and the setters run only for changes made in code.
        /// </summary>
        private int _IdProposta;
        private int _Versao;
        private DateTime _DataCriacao;
        private DateTime? _DataPlantio;
        private bool _Empregador;
        private string _Observacao;
        private int? _IdHistoricoProposta;
        private DateTime? _DataEnviadoSureg;
        private decimal _ValorFinanciado;
        private decimal _ValorRecursoProprio;
        private decimal _ValorOrcado;
        private decimal _PorcentagemAstec;
        private decimal _ValorAstec;
        /// <summary>
        /// Association holders; their contents come from the DataContext or from assignments made
        /// through the properties and callbacks below.
        /// </summary>
        private EntitySet<AnaliseTecnicaAnexo> _AnaliseTecnicaAnexos;
        private EntitySet<HistoricoAnaliseTecnica> _HistoricoAnaliseTecnicas;
        private EntityRef<HistoricoProposta> _HistoricoProposta;
        private EntityRef<Proposta> _Proposta;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        public AnaliseTecnica()
        {
            // The callbacks run whenever an item is added to or removed from a set, so each
            // child's back-reference and foreign key follow its membership.
            _AnaliseTecnicaAnexos = new EntitySet<AnaliseTecnicaAnexo>(attach_AnaliseTecnicaAnexos, detach_AnaliseTecnicaAnexos);
            _HistoricoAnaliseTecnicas = new EntitySet<HistoricoAnaliseTecnica>(attach_HistoricoAnaliseTecnicas, detach_HistoricoAnaliseTecnicas);
            // A default EntityRef has no loaded or assigned value; the key setters check exactly
            // this to decide whether a raw key change is still allowed.
            _HistoricoProposta = default(EntityRef<HistoricoProposta>);
            _Proposta = default(EntityRef<Proposta>);
        }

        /// <summary>
        /// Zero means no proposal key has been set yet; the Proposta setter also writes 0 when
        /// given null, so unlinking makes this return true again.
        /// </summary>
        public bool ENova()
        {
            return IdProposta == 0;
        }

        public List<AnexoNecessario> AnexosNecessarios()
        {
            // Each linked attachment is followed through Anexo to its AnexoNecessario, which may
            // load related rows. Distinct here uses the type's default equality.
            var anexos = AnaliseTecnicaAnexos.Select(a => a.Anexo.AnexoNecessario).Distinct().ToList();
            // Proposta must be set; if it is null, reading IdTipoEmprestimo throws a
            // NullReferenceException.
            anexos.AddRange(AnaliseTecnicaBLL.AnexosNecessarios(Proposta.IdTipoEmprestimo));
            // The final DistinctBy on Id is what leaves one entry per Id, e.g. if a linked
            // attachment and the loan type both yield Id 5, the list keeps a single Id 5.
            return anexos.DistinctBy(a => a.Id).ToList();
        }

        /// <summary>
        /// This column is both the primary key and the foreign key to Proposta. UpdateCheck.Never
        /// on this and every other column keeps it out of the update's concurrency comparison.
        /// </summary>
        [Column(Storage = "_IdProposta", DbType = "Int NOT NULL", IsPrimaryKey = true, UpdateCheck = UpdateCheck.Never)]
        public int IdProposta
        {
            get { return _IdProposta; }
            set
            {
                if (_IdProposta != value)
                {
                    // Once the Proposta reference is loaded or assigned, changing the raw key
                    // would leave it pointing elsewhere, so the key must then be changed through
                    // the Proposta property.
                    if (_Proposta.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    // The changing event comes before the write so a tracker can record the
                    // original values first.
                    SendPropertyChanging();
                    _IdProposta = value;
                    SendPropertyChanged("IdProposta");
                }
            }
        }

        [Column(Storage = "_Versao", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int Versao
        {
            get { return _Versao; }
            set
            {
                if (_Versao != value)
                {
                    SendPropertyChanging();
                    _Versao = value;
                    SendPropertyChanged("Versao");
                }
            }
        }

        [Column(Storage = "_DataCriacao", DbType = "DateTime NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public DateTime DataCriacao
        {
            get { return _DataCriacao; }
            set
            {
                if (_DataCriacao != value)
                {
                    SendPropertyChanging();
                    _DataCriacao = value;
                    SendPropertyChanged("DataCriacao");
                }
            }
        }

        /// <summary>
        /// The column type is Date, so any time of day in the value is not kept in the database.
        /// </summary>
        [Column(Storage = "_DataPlantio", DbType = "Date", UpdateCheck = UpdateCheck.Never)]
        public DateTime? DataPlantio
        {
            get { return _DataPlantio; }
            set
            {
                if (_DataPlantio != value)
                {
                    SendPropertyChanging();
                    _DataPlantio = value;
                    SendPropertyChanged("DataPlantio");
                }
            }
        }

        [Column(Storage = "_Empregador", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public bool Empregador
        {
            get { return _Empregador; }
            set
            {
                if (_Empregador != value)
                {
                    SendPropertyChanging();
                    _Empregador = value;
                    SendPropertyChanged("Empregador");
                }
            }
        }

        /// <summary>
        /// String comparison here is by value, so assigning an equal string raises no events.
        /// </summary>
        [Column(Storage = "_Observacao", DbType = "VarChar(MAX)", UpdateCheck = UpdateCheck.Never)]
        public string Observacao
        {
            get { return _Observacao; }
            set
            {
                if (_Observacao != value)
                {
                    SendPropertyChanging();
                    _Observacao = value;
                    SendPropertyChanged("Observacao");
                }
            }
        }

        /// <summary>
        /// Nullable foreign key to HistoricoProposta, guarded the same way as IdProposta.
        /// </summary>
        [Column(Storage = "_IdHistoricoProposta", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public int? IdHistoricoProposta
        {
            get { return _IdHistoricoProposta; }
            set
            {
                if (_IdHistoricoProposta != value)
                {
                    if (_HistoricoProposta.HasLoadedOrAssignedValue)
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    SendPropertyChanging();
                    _IdHistoricoProposta = value;
                    SendPropertyChanged("IdHistoricoProposta");
                }
            }
        }

        [Column(Storage = "_DataEnviadoSureg", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public DateTime? DataEnviadoSureg
        {
            get { return _DataEnviadoSureg; }
            set
            {
                if (_DataEnviadoSureg != value)
                {
                    SendPropertyChanging();
                    _DataEnviadoSureg = value;
                    SendPropertyChanged("DataEnviadoSureg");
                }
            }
        }

        /// <summary>
        /// Decimal(18,2): a value with more digits after the point is stored rounded, so the
        /// in-memory value may differ from the row until it is reloaded.
        /// </summary>
        [Column(Storage = "_ValorFinanciado", DbType = "Decimal(18,2) NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public decimal ValorFinanciado
        {
            get { return _ValorFinanciado; }
            set
            {
                if (_ValorFinanciado != value)
                {
                    SendPropertyChanging();
                    _ValorFinanciado = value;
                    SendPropertyChanged("ValorFinanciado");
                }
            }
        }

        [Column(Storage = "_ValorRecursoProprio", DbType = "Decimal(18,2) NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public decimal ValorRecursoProprio
        {
            get { return _ValorRecursoProprio; }
            set
            {
                if (_ValorRecursoProprio != value)
                {
                    SendPropertyChanging();
                    _ValorRecursoProprio = value;
                    SendPropertyChanged("ValorRecursoProprio");
                }
            }
        }

        [Column(Storage = "_ValorOrcado", DbType = "Decimal(18,2) NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public decimal ValorOrcado
        {
            get { return _ValorOrcado; }
            set
            {
                if (_ValorOrcado != value)
                {
                    SendPropertyChanging();
                    _ValorOrcado = value;
                    SendPropertyChanged("ValorOrcado");
                }
            }
        }

        /// <summary>
        /// PorcentagemAstec and ValorAstec are stored separately; nothing in this class derives one
        /// from the other.
        /// </summary>
        [Column(Storage = "_PorcentagemAstec", DbType = "Decimal(18,2) NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public decimal PorcentagemAstec
        {
            get { return _PorcentagemAstec; }
            set
            {
                if (_PorcentagemAstec != value)
                {
                    SendPropertyChanging();
                    _PorcentagemAstec = value;
                    SendPropertyChanged("PorcentagemAstec");
                }
            }
        }

        [Column(Storage = "_ValorAstec", DbType = "Decimal(18,2) NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public decimal ValorAstec
        {
            get { return _ValorAstec; }
            set
            {
                if (_ValorAstec != value)
                {
                    SendPropertyChanging();
                    _ValorAstec = value;
                    SendPropertyChanged("ValorAstec");
                }
            }
        }

        /// <summary>
        /// One-to-many: the anexos whose IdAnaliseTecnica equals this IdProposta.
        /// </summary>
        [Association(Name = "AnaliseTecnica_AnaliseTecnicaAnexo", Storage = "_AnaliseTecnicaAnexos", ThisKey = "IdProposta", OtherKey = "IdAnaliseTecnica")]
        public EntitySet<AnaliseTecnicaAnexo> AnaliseTecnicaAnexos
        {
            get { return _AnaliseTecnicaAnexos; }
            // Assign copies the given items into the existing set instead of replacing the set
            // object, so the attach and detach callbacks stay wired.
            set { _AnaliseTecnicaAnexos.Assign(value); }
        }

        [Association(Name = "AnaliseTecnica_HistoricoAnaliseTecnica", Storage = "_HistoricoAnaliseTecnicas", ThisKey = "IdProposta", OtherKey = "IdAnaliseTecnica")]
        public EntitySet<HistoricoAnaliseTecnica> HistoricoAnaliseTecnicas
        {
            get { return _HistoricoAnaliseTecnicas; }
            set { _HistoricoAnaliseTecnicas.Assign(value); }
        }

        [Association(Name = "HistoricoProposta_AnaliseTecnica", Storage = "_HistoricoProposta", ThisKey = "IdHistoricoProposta", OtherKey = "Id", IsForeignKey = true)]
        public HistoricoProposta HistoricoProposta
        {
            get { return _HistoricoProposta.Entity; }
            set
            {
                var anterior = _HistoricoProposta.Entity;
                // Runs for a different entity, and also the first time even for the same one, so
                // the reference becomes marked as assigned.
                if (anterior != value || !_HistoricoProposta.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (anterior != null)
                    {
                        // The reference is cleared before removing from the old parent's list; the
                        // detach callback that removal triggers sets this property to null, finds
                        // nothing changed and does not recurse.
                        _HistoricoProposta.Entity = null;
                        anterior.AnaliseTecnicas.Remove(this);
                    }
                    _HistoricoProposta.Entity = value;
                    if (value != null)
                    {
                        // Adding triggers the parent's attach callback, which assigns this
                        // property the same value again and therefore does nothing.
                        value.AnaliseTecnicas.Add(this);
                        // The key is written to the field directly because the guarded
                        // IdHistoricoProposta setter would now throw.
                        _IdHistoricoProposta = value.Id;
                    }
                    else
                    {
                        _IdHistoricoProposta = null;
                    }
                    SendPropertyChanged("HistoricoProposta");
                }
            }
        }

        /// <summary>
        /// One-to-one: the Proposta holds a single AnaliseTecnica, not a collection.
        /// </summary>
        [Association(Name = "Proposta_AnaliseTecnica", Storage = "_Proposta", ThisKey = "IdProposta", OtherKey = "Id", IsForeignKey = true)]
        public Proposta Proposta
        {
            get { return _Proposta.Entity; }
            set
            {
                var anterior = _Proposta.Entity;
                if (anterior != value || !_Proposta.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (anterior != null)
                    {
                        _Proposta.Entity = null;
                        // The entity was cleared first, so when the old Proposta's setter calls
                        // back into this property it sees no change and stops.
                        anterior.AnaliseTecnica = null;
                    }
                    _Proposta.Entity = value;
                    if (value != null)
                    {
                        value.AnaliseTecnica = this;
                        _IdProposta = value.Id;
                    }
                    else
                    {
                        // With no proposal the key falls back to 0, which makes ENova return true.
                        _IdProposta = 0;
                    }
                    SendPropertyChanged("Proposta");
                }
            }
        }

        /// <summary>
        /// Raised with empty arguments, meaning the object as a whole is about to change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Called when an anexo is added to the set; the changing event marks this object as
        /// modified, then the child's reference is pointed here, which also gives it this analysis'
        /// key.
        /// </summary>
        private void attach_AnaliseTecnicaAnexos(AnaliseTecnicaAnexo entity)
        {
            SendPropertyChanging();
            entity.AnaliseTecnica = this;
        }

        /// <summary>
        /// Called when an anexo is removed; clearing the child's reference also clears its link to
        /// this analysis.
        /// </summary>
        private void detach_AnaliseTecnicaAnexos(AnaliseTecnicaAnexo entity)
        {
            SendPropertyChanging();
            entity.AnaliseTecnica = null;
        }

        /// <summary>
        /// Same pattern as the anexo callbacks, applied to the history entries.
        /// </summary>
        private void attach_HistoricoAnaliseTecnicas(HistoricoAnaliseTecnica entity)
        {
            SendPropertyChanging();
            entity.AnaliseTecnica = this;
        }

        private void detach_HistoricoAnaliseTecnicas(HistoricoAnaliseTecnica entity)
        {
            SendPropertyChanging();
            entity.AnaliseTecnica = null;
        }
    }
}
