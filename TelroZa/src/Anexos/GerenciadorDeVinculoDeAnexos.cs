/*
 * Removes one attachment-link row of entity type T and then passes the linked attachment id to
 * AnexoBLL for cleanup, using a data context and a table obtained once in the constructor.
 */
using System.Data.Linq;
using System.Transactions;
using DraleVel.Domain.Anexos;
using DraleVel.Models;
using TelroZa.BLL;
using TelroZa.Context;
using PrivatraUtil3.Linq;

namespace TelroZa.Anexos
{
    internal sealed class GerenciadorDeVinculoDeAnexos<T> : IGerenciadorDeVinculoDeAnexos<T>
        where T : class, IEntity, IVinculoAnexo
    {
        private readonly ParceiroRuralDataContext _db;
        private readonly Table<T> _tabela;

        public GerenciadorDeVinculoDeAnexos()
        {
            _db = BancoDados.GetDataContext();
            _tabela = _db.GetTable<T>();
        }

        public void Remover(int id)
        {
            var entidade = _tabela.Load(id);
            // Suppress runs the delete and the cleanup outside any ambient transaction;
            // SubmitChanges comes first so the link row is gone before ExcluirSeNaoTiverVinculos
            // runs.
            using (var t = new TransactionScope(TransactionScopeOption.Suppress, TransactionScopeAsyncFlowOption.Enabled))
            {
                _tabela.DeleteOnSubmit(entidade);
                _db.SubmitChanges();

                AnexoBLL.ExcluirSeNaoTiverVinculos(_db, entidade.IdAnexo);
                t.Complete();
            }
        }
    }
}
