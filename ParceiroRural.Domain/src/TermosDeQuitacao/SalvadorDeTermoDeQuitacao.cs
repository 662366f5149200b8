/*
 * Persists a settlement term and its registros inside one transaction. Salvar first moves the
 * beneficiary, the settled debt and the registros off the term into fields. It saves beneficiary
 * and debt to obtain their ids, links them and upserts the term. Finally it syncs the registro
 * rows by deleting the ones no longer present, adding new ones and upserting the rest. The fields
 * hold state for a single call.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;
using System;

namespace ParceiroRural.Domain.TermosDeQuitacao
{
    internal sealed class SalvadorDeTermoDeQuitacao : ISalvadorDeTermoDeQuitacao
    {
        private readonly IParceiroRuralContext _context;
        private Beneficiario _beneficiario;
        private DividaLiquidada _dividaLiquidada;
        private TermoDeQuitacao _termoDeQuitacao;
        private List<Registro> _registros;

        public SalvadorDeTermoDeQuitacao(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Salvar(TermoDeQuitacao termoDeQuitacao)
        {
            Iniciar(termoDeQuitacao);

            // Both save steps commit together only when Complete is reached; an exception thrown
            // earlier rolls back every SaveChanges made inside the scope.
            using (var scope = new TransactionScope())
            {
                SalvarTermoDeQuitacao();
                SalvarRegistros();
                scope.Complete();
            }
        }

        /// <summary>
        /// Mutates the caller's object: afterwards its Beneficiario and DividaLiquidada are null
        /// and Registros is empty, so the term is upserted without its graph and the children are
        /// saved separately.
        /// </summary>
        private void Iniciar(TermoDeQuitacao termoDeQuitacao)
        {
            _termoDeQuitacao = termoDeQuitacao;
            _beneficiario = termoDeQuitacao.Beneficiario;
            _dividaLiquidada = termoDeQuitacao.DividaLiquidada;

            termoDeQuitacao.Beneficiario = null;
            termoDeQuitacao.DividaLiquidada = null;

            _registros = _termoDeQuitacao.Registros.ToList();
            _termoDeQuitacao.Registros.Clear();
        }

        private void SalvarTermoDeQuitacao()
        {
            if (_termoDeQuitacao == null)
                return;

            // Data is stamped with the current time only when no term with this IdProposta exists
            // yet; AsNoTracking keeps this lookup from attaching an entity to the context.
            if (_context.TermosDeQuitacao.AsNoTracking().FirstOrDefault(q => q.IdProposta == _termoDeQuitacao.IdProposta) == null)
                _termoDeQuitacao.Data = DateTime.Now;

            _context.Beneficiarios.AddOrUpdate(_beneficiario);
            _context.DividasLiquidadas.AddOrUpdate(_dividaLiquidada);
            _context.SaveChanges();

            // These ids exist only after the first SaveChanges, which is why the term needs a
            // second one.
            _termoDeQuitacao.IdBeneficiario = _beneficiario.Id;
            _termoDeQuitacao.IdDividaLiquidada = _dividaLiquidada.Id;

            _context.TermosDeQuitacao.AddOrUpdate(_termoDeQuitacao);
            _context.SaveChanges();
        }

        private void SalvarRegistros()
        {
            if (_termoDeQuitacao == null)
                return;

            var query = _context.Registros.Where(q => q.IdTermoDeQuitacao == _termoDeQuitacao.IdProposta);
            var idsRegistrosNoBanco = query.Select(q => q.Id).ToArray();
            var idsAtuais = _registros.Select(q => q.Id).ToArray();
            // For example, database ids {3, 5} and current ids {5, 0} give remove {3} and add {0}.
            // Every registro with Id 0 is added, because Except collapses the duplicates but the
            // Where below still matches each one.
            var idsARemover = idsRegistrosNoBanco.Except(idsAtuais).ToArray();
            var idsAAdicionar = idsAtuais.Except(idsRegistrosNoBanco).ToArray();

            _context.Registros.RemoveRange(query.Where(q => idsARemover.Contains(q.Id)));

            foreach (var registro in _registros.Where(q => idsAAdicionar.Contains(q.Id)))
            {
                // The registro's IdTermoDeQuitacao is filled with the term's IdProposta.
                registro.IdTermoDeQuitacao = _termoDeQuitacao.IdProposta;
                _context.Registros.Add(registro);
            }

            // Every current registro, new or existing, then goes through AddOrUpdate, so existing
            // rows take the incoming values.
            foreach (var registro in _registros.Where(q => idsAtuais.Contains(q.Id)))
                _context.Registros.AddOrUpdate(registro);

            _context.SaveChanges();
        }
    }
}
