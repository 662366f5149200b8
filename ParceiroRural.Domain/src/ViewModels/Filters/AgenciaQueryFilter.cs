/*
 * Extends the paginated QueryFilter with an optional IdRegiao, which is null by default.
 */
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class AgenciaQueryFilter : QueryFilter
    {
        public int? IdRegiao { get; set; }
    }
}
