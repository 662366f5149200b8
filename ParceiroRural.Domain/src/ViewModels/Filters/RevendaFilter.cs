/*
 * Extends QueryFilter with a single IdFiltro that starts at 0.
 */
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class RevendaFilter : QueryFilter
    {
        public int IdFiltro { get; set; } = 0;
    }
}
