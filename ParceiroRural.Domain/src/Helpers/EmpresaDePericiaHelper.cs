/*
 * Builds dropdown items that pair each company Id with its name as Descricao, ordered by name. The
 * result is deferred, so it is evaluated only when enumerated.
 */
using ParceiroRural.Domain.EmpresasDePericia;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class EmpresaDePericiaHelper
    {
        public static IEnumerable<object> ToDropdown(this IEnumerable<EmpresaDePericia> empresasDePericia)
        {
            return empresasDePericia
                .OrderBy(q => q.Nome)
                .Select(q => new
                {
                    Id = q.Id,
                    Descricao = q.Nome
                });
        }
    }
}
