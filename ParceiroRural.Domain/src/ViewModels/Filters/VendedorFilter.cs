/*
 * Extends QueryFilter with an optional Ativo state and an optional IdEmpresaDeRevenda; both start
 * as null.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.Relatorios.Enums;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public class VendedorFilter : QueryFilter
    {
        public TipoDeFiltroNullBoolean? Ativo { get; set; } = null;
        public int? IdEmpresaDeRevenda { get; set; }
    }
}
