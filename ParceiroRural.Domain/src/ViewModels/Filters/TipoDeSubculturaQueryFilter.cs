/*
 * Extends QueryFilter with optional IdProposta and IdTipoDeSubcultura values, plus a plain bool
 * Ativos that defaults to false.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.Gerais.Enums;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class TipoDeSubculturaQueryFilter : QueryFilter
    {
        public int? IdProposta { get; set; }
        public int? IdTipoDeSubcultura { get; set; }
        public bool Ativos { get; set; }
    }
}
