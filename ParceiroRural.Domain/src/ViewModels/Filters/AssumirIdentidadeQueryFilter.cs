/*
 * Extends QueryFilter with one optional IdUnidadeDeAtendimento that defaults to null.
 */
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public class AssumirIdentidadeQueryFilter : QueryFilter
    {
        public int? IdUnidadeDeAtendimento { get; set; }

    }
}
