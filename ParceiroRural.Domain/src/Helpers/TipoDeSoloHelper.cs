/*
 * Reads all TipoDeSolo rows into a name-ordered Id/Nome list for a dropdown.
 */
using System.Linq;
using ParceiroRural.Domain.Protec;

namespace ParceiroRural.Domain.Helpers
{
    public static class TipoDeSoloHelper
    {
        public static object ToDropdown(this System.Data.Entity.DbSet<TipoDeSolo> query)
        {
            // AsNoTracking skips change tracking, and OrderBy and Select become SQL, so only two
            // columns are fetched.
            return query
                .AsNoTracking()
                .OrderBy(q => q.Nome)
                .Select(q => new
                {
                    Id = q.Id,
                    Nome = q.Nome
                })
                .ToList();
        }
    }
}
