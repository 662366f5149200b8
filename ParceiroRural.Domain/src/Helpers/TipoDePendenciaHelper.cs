/*
 * Turns a sequence of TipoDePendencia entities into a list of dropdown items, sorted by Descricao,
 * each carrying its Area.
 */
using System.Linq;
using ParceiroRural.Domain.AnalisesSureg;

namespace ParceiroRural.Domain.Helpers
{
    public static class TipoDePendenciaHelper
    {
        public static object ToDropdown(this System.Collections.Generic.IEnumerable<TipoDePendencia> tiposDePendencias)
        {
            // The parameter is IEnumerable, so sorting runs in memory, and ToList materializes the
            // result at once.
            return tiposDePendencias
                .OrderBy(q => q.Descricao)
                .Select(q => new
                {
                    Id = q.Id,
                    Descricao = q.Descricao,
                    Area = q.Area
                })
                .ToList();
        }
    }
}
