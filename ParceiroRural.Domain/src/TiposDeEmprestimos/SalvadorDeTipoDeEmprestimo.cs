/*
 * Saves a loan type together with three child sets: exception codes per crop, required attachments
 * and purposes. `Salvar` first calls `Iniciar`, which copies the incoming child collections into
 * private fields and then empties them on the entity, so the parent upsert writes only the loan
 * type's own columns. Inside one `TransactionScope`, the parent is saved first so it has an `Id`,
 * and each child set is then reconciled against the database by comparing id lists. Every call
 * overwrites the shared fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data.Entity.Migrations;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Finalidades;

namespace ParceiroRural.Domain.TiposDeEmprestimos
{
    internal sealed class SalvadorDeTipoDeEmprestimo : ISalvadorDeTipoDeEmprestimo
    {
        readonly IParceiroRuralContext _context;
        TipoDeEmprestimo _tipoDeEmprestimo;
        List<AnexoNecessarioTipoEmprestimo> _anexoNecessarioTiposDeEmprestimo;
        List<CodigoDeExcecaoPelaCultura> _codigosDeExcecaoPelaCultura;
        List<Finalidade> _finalidades;

        public SalvadorDeTipoDeEmprestimo(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Salvar(TipoDeEmprestimo tipoDeEmprestimo)
        {
            Iniciar(tipoDeEmprestimo);

            // Each step calls `SaveChanges` on its own, and the scope wraps all of them. If any
            // step throws before `Complete`, disposing the scope rolls back every write. `Iniciar`
            // runs before the scope, so the caller's entity has already lost its child collections
            // when a failure happens.
            using (TransactionScope transacao = new TransactionScope())
            {
                // `CedulaDeProdutorRural` is true only when `TipoDeOperacao` is `Cpr`. For any
                // other operation, the legal-entity flag is forced to false before the row is
                // written.
                LimparCampos();
                // This must come before the child steps, because they all read
                // `_tipoDeEmprestimo.Id`. On a new entity, that id is only assigned by this save.
                SalvarTipoDeEmprestimo();
                SalvarCodigosDeExcecao();
                SalvarAnexosNecessarios();
                SalverFinalidades();

                transacao.Complete();
            }
        }

        private void Iniciar(TipoDeEmprestimo tipoDeEmprestimo)
        {
            _tipoDeEmprestimo = tipoDeEmprestimo;
            _anexoNecessarioTiposDeEmprestimo = _tipoDeEmprestimo.AnexoNecessarioTiposDeEmprestimo.ToList();
            _codigosDeExcecaoPelaCultura = _tipoDeEmprestimo.CodigosDeExcecaoPelaCultura.ToList();
            _finalidades = _tipoDeEmprestimo.Finalidades.ToList();

            _tipoDeEmprestimo.AnexoNecessarioTiposDeEmprestimo.Clear();
            _tipoDeEmprestimo.CodigosDeExcecaoPelaCultura.Clear();
            _tipoDeEmprestimo.Finalidades.Clear();
        }

        private void LimparCampos()
        {
            if (!_tipoDeEmprestimo.CedulaDeProdutorRural) 
                _tipoDeEmprestimo.CedulaDeProdutorRuralJuridica = false;
        }

        private void SalvarTipoDeEmprestimo()
        {
            // `AddOrUpdate` with no identifier expression matches on the key, so an existing `Id`
            // updates the row and a new one inserts it.
            _context.TiposDeEmprestimo.AddOrUpdate(_tipoDeEmprestimo);
            _context.SaveChanges();
        }

        private void SalvarCodigosDeExcecao()
        {
            // The query stays an `IQueryable` and runs twice: once here to list the stored crop
            // ids and once inside `RemoveRange` to load the rows to delete.
            var queryCodigosDeExcecaoAntigos = _context.CodigosDeExcecaoPelaCultura.Where(q => q.IdTipoDeEmprestimo == _tipoDeEmprestimo.Id);
            var codigosDeExcecaoPelaCulturaMarkup = queryCodigosDeExcecaoAntigos.Select(q => q.IdTipoDeCultura).ToList();

            var ids = _codigosDeExcecaoPelaCultura.Select(q => q.IdTipoDeCultura).ToList();
            // Example: stored crop ids [1, 2, 3] and submitted ids [2, 4] give [1, 3] to remove.
            // `Except` also collapses duplicate ids.
            var idsARemover = codigosDeExcecaoPelaCulturaMarkup.Except(ids).ToList();

            _context.CodigosDeExcecaoPelaCultura.RemoveRange(queryCodigosDeExcecaoAntigos.Where(q => idsARemover.Contains(q.IdTipoDeCultura)));
            // Every submitted code, new or already stored, gets the parent id and is upserted by
            // key. Unlike the two steps below, existing entries are rewritten with the incoming
            // values.
            foreach (var item in _codigosDeExcecaoPelaCultura)
            {
                item.IdTipoDeEmprestimo = _tipoDeEmprestimo.Id;
                _context.CodigosDeExcecaoPelaCultura.AddOrUpdate(item);
            }
            _context.SaveChanges();
        }

        private void SalvarAnexosNecessarios()
        {
            var query = _context.AnexoNecessarioTiposDeEmprestimo.Where(q => q.IdTipoEmprestimo == _tipoDeEmprestimo.Id);
            // Stored ids are read through the `AnexoNecessario` navigation, while deletion below
            // filters on `IdAnexoNecessario`. Both refer to the same attachment id.
            var ids = query.Select(q => q.AnexoNecessario.Id).ToList();
            var idsS= _anexoNecessarioTiposDeEmprestimo.Select(q => q.IdAnexoNecessario).ToList();
            var idsARemover = ids.Except(idsS).ToList();
            // Attachments found in both lists are left untouched. Only missing links are created,
            // as fresh join rows built from the id alone.
            var idsAAdicionar = idsS.Except(ids).ToList();

            _context.AnexoNecessarioTiposDeEmprestimo.RemoveRange(query.Where(q => idsARemover.Contains(q.IdAnexoNecessario)));
            _context.AnexoNecessarioTiposDeEmprestimo.AddRange(idsAAdicionar.Select(id => new AnexoNecessarioTipoEmprestimo()
            {
                IdTipoEmprestimo = _tipoDeEmprestimo.Id,
                IdAnexoNecessario = id
            }));

            _context.SaveChanges();
        }

        private void SalverFinalidades()
        {

            var query = _context.Finalidades.Where(q => q.IdTipoEmprestimo == _tipoDeEmprestimo.Id);
            var ids = query.Select(q => q.Id).ToList();
            var idsS = _finalidades.Select(q => q.Id).ToList();
            var idsARemover = ids.Except(idsS).ToList();
            var idsAAdicionar = idsS.Except(ids).ToList();

            _context.Finalidades.RemoveRange(query.Where(q => idsARemover.Contains(q.Id)));
            // Keeps only purposes whose id is not yet stored under this loan type. Example: stored
            // [5, 6] and submitted [6, 7] delete 5 and add only 7.
            _finalidades = _finalidades.Where(q => idsAAdicionar.Contains(q.Id)).ToList();
            foreach (Finalidade item in _finalidades)
            {
                // A fresh object receives only `Id`, `Codigo`, `Nome` and the parent id, so any
                // other property on the incoming purpose is not saved. `AddOrUpdate` then matches
                // on that `Id`.
                Finalidade novaFinalidade = new Finalidade
                {
                    Id = item.Id,
                    Codigo = item.Codigo,
                    IdTipoEmprestimo = _tipoDeEmprestimo.Id,
                    Nome = item.Nome
                };

                _context.Finalidades.AddOrUpdate(novaFinalidade);
            }

            _context.SaveChanges();
        }
    }
}
