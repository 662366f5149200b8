using System.Linq;
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Helpers
{
    public static class CategoriaDoAnexoHelper
    {
        /// <summary>
        /// AsNoTracking skips the change tracker, since the rows are only read for display.
        /// </summary>
        public static object ToDropdown(this System.Data.Entity.DbSet<CategoriaDoAnexo> query)
        {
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
