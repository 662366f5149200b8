/*
 * Extends QueryFilter with an IdFiltro that defaults to 0 and an optional IdUnidadeDeAtendimento
 * left null.
 */
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class RenovacaoSimplificadaQueryFilter : QueryFilter
    {
        public int IdFiltro { get; set; } = 0;
        public int? IdUnidadeDeAtendimento { get; set; }
    }
}
