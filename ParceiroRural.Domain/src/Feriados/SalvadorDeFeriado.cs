/*
 * Saves a holiday and reconciles its moving dates inside one transaction. Iniciar stores the
 * holiday in the instance fields and detaches its moving dates, SalvarFeriado upserts and saves
 * the holiday alone so it has an Id, and SalvarFeriadosMoveis then deletes stored dates that were
 * not passed and upserts the passed ones under that Id. The steps must run in this order, and
 * calls on one instance must not overlap since they share the fields.
 */
using ParceiroRural.Domain.Context;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data.Entity.Migrations;

namespace ParceiroRural.Domain.Feriados
{
    internal sealed class SalvadorDeFeriado : ISalvadorDeFeriado
    {
        private readonly IParceiroRuralContext _context;

        private Feriado _feriado;
        private List<FeriadoMovel> _feriadosMoveis;

        public SalvadorDeFeriado(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Salvar(Feriado feriado)
        {
            Iniciar(feriado);

            // Both SaveChanges calls commit together on Complete; an exception before it rolls
            // back the holiday and its dates.
            using (var scope = new TransactionScope())
            {
                SalvarFeriado();

                SalvarFeriadosMoveis();

                scope.Complete();
            }
        }

        private void Iniciar(Feriado feriado)
        {
            _feriado = feriado;

            // The dates are copied to a list and the collection cleared, so upserting the holiday
            // does not also touch its children before the holiday Id is known.
            _feriadosMoveis = _feriado.FeriadosMoveis.ToList();

            _feriado.FeriadosMoveis.Clear();
        }

        private void SalvarFeriado()
        {
            _context.Feriados.AddOrUpdate(_feriado);

            _context.SaveChanges();
        }

        private void SalvarFeriadosMoveis()
        {
            var query = _context.FeriadosMoveis.Where(q => q.IdFeriado == _feriado.Id);

            var idsAPersistir = query.Select(q => q.Id).ToList();
            var idsPassados = _feriadosMoveis.Where(q => q.Id > 0).Select(q => q.Id).ToList();

            // Passed dates with Id 0 are new. Example: stored ids {1, 2, 3} and passed {2, new}
            // remove 1 and 3, update 2 and insert the new date.
            var idsARemover = idsAPersistir.Except(idsPassados).ToList();
            _context.FeriadosMoveis.RemoveRange(query.Where(q => idsARemover.Contains(q.Id)));

            foreach (var feriadoMovel in _feriadosMoveis)
            {
                feriadoMovel.IdFeriado = _feriado.Id;

                _context.FeriadosMoveis.AddOrUpdate(feriadoMovel);
            }

            _context.SaveChanges();
        }        
    }
}
