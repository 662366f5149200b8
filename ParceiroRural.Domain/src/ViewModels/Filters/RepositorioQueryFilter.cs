/*
 * Extends QueryFilter with an optional IdCategoriaDoRepositorio, explicitly initialised to null.
 */
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class RepositorioQueryFilter : QueryFilter
    {
        public int? IdCategoriaDoRepositorio { get; set; } = null;
    }
}
