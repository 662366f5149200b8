/*
 * Turns a sequence of MotivoAnexo entities into a list of anonymous dropdown items, sorted by
 * Descricao.
 */
using System.Linq;
using ParceiroRural.Domain.AnalisesSureg;

namespace ParceiroRural.Domain.Helpers
{
    public static class MotivoAnexoHelper
    {
        public static object ToDropdown(this System.Collections.Generic.IEnumerable<MotivoAnexo> motivosAnexo)
        {
            // The parameter is IEnumerable, so sorting and projection run in memory, and ToList
            // materializes them at once.
            return motivosAnexo
                .OrderBy(q => q.Descricao)
                .Select(q => new
                {
                    Id = q.Id,
                    Descricao = q.Descricao,
                    Modelo = q.Modelo,
                    Status = q.Status
                })
                .ToList();
        }
    }
}
