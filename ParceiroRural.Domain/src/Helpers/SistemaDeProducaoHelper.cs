/*
 * Builds a dropdown list of SistemaDeProducao entries, optionally narrowed to those tied to one
 * crop type.
 */
using System.Linq;
using ParceiroRural.Domain.SistemasDeProducao;

namespace ParceiroRural.Domain.Helpers
{
    public static class SistemaDeProducaoHelper
    {
        public static object ToDropdown(this System.Collections.Generic.IEnumerable<SistemaDeProducao> sistemasDeProducao, int? idTipoDeCultura)
        {
            // A null id applies no filter. Id 3 keeps only systems whose TiposDeCultura include an
            // entry with Id 3.
            if (idTipoDeCultura != null)
                sistemasDeProducao = sistemasDeProducao.Where(q => q.TiposDeCultura.Any(t => t.Id == idTipoDeCultura.Value));

            // No ordering is applied, so items keep their input order.
            return sistemasDeProducao
                .Select(q => new
                {
                    Id = q.Id,
                    Nome = q.Nome,
                    Tipo = q.Tipo
                })
                .ToList();
        }
    }
}
