/*
 * Deletes a holiday by id together with the moving-date rows that point to it, committing both in
 * one SaveChanges call.
 */
using ParceiroRural.Domain.Context;
using System.Linq;

namespace ParceiroRural.Domain.Feriados
{
    internal sealed class ExcluidorDeFeriado : IExcluidorDeFeriado
    {
        private readonly IParceiroRuralContext _context;

        public ExcluidorDeFeriado(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Excluir(int id)
        {
            // The dependent FeriadoMovel rows are marked for removal before the holiday, so no
            // saved row is left referencing a deleted holiday.
            var feriadosMoveis = _context.FeriadosMoveis.Where(q => q.IdFeriado == id);

            _context.FeriadosMoveis.RemoveRange(feriadosMoveis);

            var feriado = _context.Feriados.Find(id);
            _context.Feriados.Remove(feriado);
            _context.SaveChanges();
        }
    }
}
