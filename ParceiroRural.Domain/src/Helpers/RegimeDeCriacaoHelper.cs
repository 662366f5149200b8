/*
 * Builds a name-ordered dropdown list of RegimeDeCriacao entries, each carrying Id, Nome and
 * AnimaisPorHectare.
 */
using System.Linq;
using ParceiroRural.Domain.RegimesDeCriacao;

namespace ParceiroRural.Domain.Helpers
{
    public static class RegimeDeCriacaoHelper
    {
        public static object ToDropdown(this System.Collections.Generic.IEnumerable<RegimeDeCriacao> regimesDeCriacao)
        {
            // Ordering runs in memory because the parameter is IEnumerable, and an empty input
            // yields an empty list.
            return regimesDeCriacao
                .OrderBy(q => q.Nome)
                .Select(q => new
                {
                    Id = q.Id,
                    Nome = q.Nome,
                    AnimaisPorHectare = q.AnimaisPorHectare
                })
                .ToList();
        }
    }
}
