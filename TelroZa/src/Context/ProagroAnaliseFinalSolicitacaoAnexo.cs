/*
 * Maps a row of dbo.ProagroAnaliseFinalSolicitacaoAnexo that links one attachment to one final
 * analysis and exposes the attachment through IVinculoAnexo. Column setters skip equal values and
 * raise change events around each write, and both key setters throw once their reference is loaded
 * or assigned. Reference setters move this row between the parents' anexo collections and copy the
 * parent's key into the backing field, writing 0 when the link is cleared.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using DraleVel.Models;
using PrivatraUtil3.Linq;

namespace TelroZa.Context
{
    [Table(Name = "dbo.ProagroAnaliseFinalSolicitacaoAnexo")]
    public class ProagroAnaliseFinalSolicitacaoAnexo : IEntity, IVinculoAnexo, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Every SendPropertyChanging call shares this instance, and it names no property.
        /// </summary>
        private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int _Id;
        private int _IdProagroAnaliseFinalSolicitacao;
        private int _IdAnexo;
        private EntityRef<Anexo> _Anexo;
        private EntityRef<ProagroAnaliseFinalSolicitacao> _ProagroAnaliseFinalSolicitacao;

        /// <summary>
        /// Lets IVinculoAnexo callers reach the attachment without the concrete Anexo type.
        /// </summary>
        IAnexo IVinculoAnexo.Anexo => Anexo;

        public ProagroAnaliseFinalSolicitacaoAnexo()
        {
            _Anexo = default(EntityRef<Anexo>);
            _ProagroAnaliseFinalSolicitacao = default(EntityRef<ProagroAnaliseFinalSolicitacao>);
        }

        /// <summary>
        /// Identity column: the database supplies the value and AutoSync.OnInsert copies it back
        /// after insert, so a new, unsubmitted row reads 0 unless it is set by hand.
        /// </summary>
        [Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id == value)
                    return;

                SendPropertyChanging();
                _Id = value;
                SendPropertyChanged("Id");
            }
        }

        [Column(Storage = "_IdProagroAnaliseFinalSolicitacao", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int IdProagroAnaliseFinalSolicitacao
        {
            get { return _IdProagroAnaliseFinalSolicitacao; }
            set
            {
                if (_IdProagroAnaliseFinalSolicitacao == value)
                    return;

                // Once the final analysis is loaded or assigned, this key must change through that
                // reference instead.
                if (_ProagroAnaliseFinalSolicitacao.HasLoadedOrAssignedValue)
                    throw new ForeignKeyReferenceAlreadyHasValueException();

                SendPropertyChanging();
                _IdProagroAnaliseFinalSolicitacao = value;
                SendPropertyChanged("IdProagroAnaliseFinalSolicitacao");
            }
        }

        [Column(Storage = "_IdAnexo", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int IdAnexo
        {
            get { return _IdAnexo; }
            set
            {
                if (_IdAnexo == value)
                    return;

                if (_Anexo.HasLoadedOrAssignedValue)
                    throw new ForeignKeyReferenceAlreadyHasValueException();

                SendPropertyChanging();
                _IdAnexo = value;
                SendPropertyChanged("IdAnexo");
            }
        }

        [Association(Name = "Anexo_ProagroAnaliseFinalSolicitacaoAnexo", Storage = "_Anexo", ThisKey = "IdAnexo", OtherKey = "Id", IsForeignKey = true)]
        public Anexo Anexo
        {
            get { return _Anexo.Entity; }
            set
            {
                Anexo anterior = _Anexo.Entity;
                if (anterior == value && _Anexo.HasLoadedOrAssignedValue)
                    return;

                SendPropertyChanging();
                if (anterior != null)
                {
                    _Anexo.Entity = null;
                    // Removes this row from the old attachment's collection before the new link is
                    // made.
                    anterior.ProagroAnaliseFinalSolicitacaoAnexos.Remove(this);
                }

                _Anexo.Entity = value;
                if (value != null)
                {
                    value.ProagroAnaliseFinalSolicitacaoAnexos.Add(this);
                    _IdAnexo = value.Id;
                }
                else
                {
                    // When the link is cleared the key is left at 0, because the column is NOT
                    // NULL and the field is a non-nullable int.
                    _IdAnexo = 0;
                }

                SendPropertyChanged("Anexo");
            }
        }

        /// <summary>
        /// The parent is matched on its IdProagroComplementoGerenteTecnico, not on an Id column, so
        /// the final analysis is identified by its complement's id.
        /// </summary>
        [Association(Name = "ProagroAnaliseFinalSolicitacao_ProagroAnaliseFinalSolicitacaoAnexo", Storage = "_ProagroAnaliseFinalSolicitacao", ThisKey = "IdProagroAnaliseFinalSolicitacao", OtherKey = "IdProagroComplementoGerenteTecnico", IsForeignKey = true)]
        public ProagroAnaliseFinalSolicitacao ProagroAnaliseFinalSolicitacao
        {
            get { return _ProagroAnaliseFinalSolicitacao.Entity; }
            set
            {
                ProagroAnaliseFinalSolicitacao anterior = _ProagroAnaliseFinalSolicitacao.Entity;
                if (anterior == value && _ProagroAnaliseFinalSolicitacao.HasLoadedOrAssignedValue)
                    return;

                SendPropertyChanging();
                if (anterior != null)
                {
                    _ProagroAnaliseFinalSolicitacao.Entity = null;
                    anterior.ProagroAnaliseFinalSolicitacaoAnexos.Remove(this);
                }

                _ProagroAnaliseFinalSolicitacao.Entity = value;
                if (value != null)
                {
                    value.ProagroAnaliseFinalSolicitacaoAnexos.Add(this);
                    // Copies the parent's IdProagroComplementoGerenteTecnico, matching the
                    // association's OtherKey. For example, a final analysis whose
                    // IdProagroComplementoGerenteTecnico is 12 gives this row
                    // IdProagroAnaliseFinalSolicitacao 12.
                    _IdProagroAnaliseFinalSolicitacao = value.IdProagroComplementoGerenteTecnico;
                }
                else
                {
                    _IdProagroAnaliseFinalSolicitacao = 0;
                }

                SendPropertyChanged("ProagroAnaliseFinalSolicitacao");
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            PropertyChanging?.Invoke(this, emptyChangingEventArgs);
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
