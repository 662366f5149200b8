/*
 * Syncs a proposal's findings to the given list by comparing finding ids. Stored rows whose
 * IdApontamento is absent from the list are removed, and list rows with a new IdApontamento are
 * added. Rows present on both sides are left untouched, and everything is written in one
 * SaveChanges. An unknown proposal id returns without changes.
 */
using ParceiroRural.Domain.Context;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.AnalisesCelulaDigitacao
{
    internal sealed class SalvadorDeApontamentos : ISalvadorDeApontamentos
    {
        private readonly IParceiroRuralContext _context;

        public SalvadorDeApontamentos(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Salvar(int idProposta, List<PropostaApontamento> propostasApontamentos)
        {
            var proposta = _context.Propostas.Find(idProposta);
            if (proposta == null) return;

            var propostasApontamentosCadastrados = proposta.PropostasApontamentos.ToList();

            var propostasApontamentosCadastradosIds = propostasApontamentosCadastrados.Select(q => q.IdApontamento).ToList();
            var propostasApontamentosIds = propostasApontamentos.Select(q => q.IdApontamento).ToList();

            // Except yields distinct ids: stored {1,2,3} and incoming {2,4} give remove {1,3} and
            // insert {4}. For a repeated id, only the first matching row is removed or added.
            var paraRemover = propostasApontamentosCadastradosIds.Except(propostasApontamentosIds).ToList();
            var paraInserir = propostasApontamentosIds.Except(propostasApontamentosCadastradosIds).ToList();

            foreach (var id in paraRemover)
            {
                var apontamento = propostasApontamentosCadastrados.FirstOrDefault(q => q.IdApontamento == id);
                if (apontamento != null)
                {
                    _context.PropostasApontamentos.Remove(apontamento);
                }
            }

            foreach (var id in paraInserir)
            {
                var apontamento = propostasApontamentos.FirstOrDefault(q => q.IdApontamento == id);
                if (apontamento != null)
                {
                    // The row is added as passed in; this method does not set its IdProposta.
                    _context.PropostasApontamentos.Add(apontamento);
                }
            }

            _context.SaveChanges();
        }
    }
}
