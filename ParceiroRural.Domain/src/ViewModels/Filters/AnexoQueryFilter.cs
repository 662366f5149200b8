/*
 * Adds two non-nullable ids to QueryFilter; each is 0 when not assigned.
 */
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public class AnexoQueryFilter : QueryFilter
    {
        public int IdProposta { get; set; }
        public int IdAnexoNecessario { get; set; }
    }
}
