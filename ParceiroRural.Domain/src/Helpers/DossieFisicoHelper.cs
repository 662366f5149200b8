/*
 * Picks the dossiê with the highest Versao, or null when there is none. The enumerable overload
 * wraps its input with AsQueryable so both overloads use the same query.
 */
using ParceiroRural.Domain.Dossies;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class DossieFisicoHelper
    {
        public static DossieFisico UltimaVersao(this IEnumerable<DossieFisico> items)
        {
            return items
                .AsQueryable()
                .OrderByDescending(q => q.Versao)
                .FirstOrDefault();
        }

        public static DossieFisico UltimaVersao(this IQueryable<DossieFisico> items)
        {
            return items
                .OrderByDescending(q => q.Versao)
                .FirstOrDefault();
        }
    }
}
