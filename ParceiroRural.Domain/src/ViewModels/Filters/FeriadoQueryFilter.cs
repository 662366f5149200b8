/*
 * Extends QueryFilter with a non-nullable IdFeriado, which is 0 when unassigned.
 */
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class FeriadoQueryFilter : QueryFilter
    {
        public int IdFeriado { get; set; }
    }
}
