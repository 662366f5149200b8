/*
 * Creates a new revenda from a request and saves it inside a transaction scope, then returns its
 * id. Salvar builds the entity into _revenda. SalvarRevenda then fills defaults, copies data from
 * a matching associado, adds the entity and saves, all on that shared field.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels.Revendas;
using System;
using System.Linq;
using System.Transactions;

namespace ParceiroRural.Domain.Revendas
{
    internal class SalvadorDeRevenda : ISalvadorDeRevenda
    {
        private readonly IParceiroRuralContext _context;
        private Revenda _revenda;

        public SalvadorDeRevenda(IParceiroRuralContext context)
        {
            _context = context;
        }

        public int Salvar(RevendaRequest revenda)
        {
            _revenda = new Revenda
            {
                IdVendedor = revenda.IdVendedor,
                IdUnidadeAtendimento = revenda.IdUnidadeAtendimento,
                DataDeCriacao = DateTime.Now,
                Nome = revenda.Nome,
                Documento = revenda.Documento,
                ContaCorrente = revenda.ContaCorrente,
                Parecer = revenda.Parecer
            };

            using (var scope = new TransactionScope())
            {
                SalvarRevenda();
                scope.Complete();
            }

            // Read after SaveChanges, so it is the id as it stands once the save completes.
            return _revenda.Id;
        }

        private void SalvarRevenda()
        {
            // Salvar always builds a new entity, so this branch runs and replaces the creation
            // time already set there.
            if (_revenda.Id == 0)
            {
                _revenda.DataDeCriacao = DateTime.Now;
            }

            // A null opinion is stored as an empty string.
            _revenda.Parecer ??= string.Empty;

            PreencherCasoAssociado();

            _context.Revendas.Add(_revenda);

            _context.SaveChanges();
        }

        private void PreencherCasoAssociado()
        {
            // A blank account skips the lookup and keeps the request's name, document and unit.
            if (string.IsNullOrWhiteSpace(_revenda.ContaCorrente))
            {
                return;
            }

            var associado = _context.Associados.FirstOrDefault(q => q.ContaCorrente == _revenda.ContaCorrente);

            if (associado == null)
            {
                return;
            }

            // When an associado has the same account, its data overrides what the request sent.
            // The first match wins if several associados share the account.
            _revenda.Nome = associado.Nome;
            _revenda.Documento = associado.Documento;
            _revenda.IdUnidadeAtendimento = associado.IdUnidadeAtendimento;
        }
    }
}
