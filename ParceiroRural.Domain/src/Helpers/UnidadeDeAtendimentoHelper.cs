using System.Linq;
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.Helpers
{
    public static class UnidadeDeAtendimentoHelper
    {
        /// <summary>
        /// The units as {Id, Nome}, by name.
        /// </summary>
        public static object ToDropdown(this IQueryable<UnidadeDeAtendimento> query)
        {
            return query
                .OrderBy(q => q.Nome)
                .Select(q => new { Id = q.Id, Nome = q.Nome })
                .ToList();
        }
    }
}
