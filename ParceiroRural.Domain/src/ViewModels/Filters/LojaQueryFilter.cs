/*
 * Extends QueryFilter with a nullable TipoDeFiltroNullBoolean Ativo, so callers may leave it
 * unset.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.Relatorios.Enums;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public class LojaQueryFilter : QueryFilter
    {
        public TipoDeFiltroNullBoolean? Ativo { get; set; }
    }
}
