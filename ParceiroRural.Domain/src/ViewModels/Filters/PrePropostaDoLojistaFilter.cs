/*
 * Extends QueryFilter with an IdFiltro whose initializer makes its default of 0 explicit.
 */
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class PrePropostaDoLojistaFilter : QueryFilter
    {
        public int IdFiltro { get; set; } = 0;
    }
}
