/*
 * Builds an untracked query of interest-rate indexers, sorted by description and projected to Id
 * and Descricao for a dropdown.
 */
using System.Linq;
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.Helpers
{
    public static class IndexadorDeJurosHelper
    {
        public static object ToDropdown(this System.Data.Entity.DbSet<IndexadorDeJuros> query)
        {   
            var retorno = query
                 .AsNoTracking()
                 .OrderBy(q => q.Descricao)
                 .Select(q => new
                 {
                     q.Id,
                     q.Descricao,
                 });
            // Not yet executed; the database is queried when the caller enumerates it.
            return retorno;
        }
    }
}
