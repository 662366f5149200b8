/*
 * Stores a batch of answers, inserting or updating each by key, and saves them all in one
 * SaveChanges.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.CamposDinamicos
{
    internal sealed class SalvadorDeRespostas : ISalvadorDeRespostas
    {
        private readonly IParceiroRuralContext _context;
        public SalvadorDeRespostas(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Salvar(IEnumerable<Resposta> respostas)
        {
            // Answers with empty or whitespace text are skipped, so they neither create a row nor
            // overwrite a stored answer.
            foreach (var resposta in respostas.Where(q => !string.IsNullOrWhiteSpace(q.Descricao)))
                _context.Respostas.AddOrUpdate(resposta);

            _context.SaveChanges();
        }
    }
}
