/*
 * Saves a FonteDeRecurso and brings its stored loan-type links in line with the ones it carried,
 * all inside one TransactionScope. Salvar keeps the source in a field, detaches its links, upserts
 * the source alone, then reloads it and diffs stored links against the detached ones. The fields
 * carry state between the private steps, so a call must finish before another starts on the same
 * instance.
 */
using ParceiroRural.Domain.Context;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;

namespace ParceiroRural.Domain.FontesDeRecurso
{
    internal sealed class SalvadorDeFonteDeRecurso : ISalvadorDeFonteDeRecurso
    {
        private readonly IParceiroRuralContext _context;

        private FonteDeRecurso _fonteDeRecurso;
        private List<FonteDeRecursoTipoEmprestimo> _fontesDeRecursoTipoEmprestimo;


        public SalvadorDeFonteDeRecurso(IParceiroRuralContext context)
        {
            _context = context;
        }


        public void Salvar(FonteDeRecurso fonteDeRecurso)
        {
            _fonteDeRecurso = fonteDeRecurso;

            Iniciar();

            using var transaction = new TransactionScope();

            SalvarFonteDeRecurso();
            SalvarTiposDeEmprestimo();

            transaction.Complete();
        }

        private void Iniciar()
        {
            // The links are copied aside and the collection emptied so that AddOrUpdate writes
            // only the source row.
            _fontesDeRecursoTipoEmprestimo = _fonteDeRecurso.FontesDeRecursoTipoEmprestimo.ToList();
            _fonteDeRecurso.FontesDeRecursoTipoEmprestimo.Clear();
        }

        private void SalvarFonteDeRecurso()
        {
            _context.FontesDeRecurso.AddOrUpdate(_fonteDeRecurso);
            _context.SaveChanges();
        }

        private void SalvarTiposDeEmprestimo()
        {
            var fonteDeRecurso = _context.FontesDeRecurso.Find(_fonteDeRecurso.Id);

            if (fonteDeRecurso == null) return;

            var idsNoBanco = fonteDeRecurso.FontesDeRecursoTipoEmprestimo.Select(q => q.IdTipoEmprestimo).ToList();
            var idsNaAplicacao = _fontesDeRecursoTipoEmprestimo.Select(q => q.IdTipoEmprestimo).ToList();
            // Stored links whose loan type is absent from the detached list are deleted; stored
            // {1,2} with detached {2,3} removes 1.
            var idsARemover = idsNoBanco.Except(idsNaAplicacao);
            _context.FontesDeRecursoTipoEmprestimo.RemoveRange(fonteDeRecurso.FontesDeRecursoTipoEmprestimo.Where(q => idsARemover.Contains(q.IdTipoEmprestimo)));

            // Only links with Id 0 are added, taking the source key assigned by the first
            // SaveChanges.
            foreach (var fonteDeRecursoTipoEmprestimo in _fontesDeRecursoTipoEmprestimo.Where(q => q.Id == 0))
            {
                fonteDeRecursoTipoEmprestimo.IdFonteDeRecurso = _fonteDeRecurso.Id;
                _context.FontesDeRecursoTipoEmprestimo.Add(fonteDeRecursoTipoEmprestimo);
            }

            _context.SaveChanges();
        }
    }
}
