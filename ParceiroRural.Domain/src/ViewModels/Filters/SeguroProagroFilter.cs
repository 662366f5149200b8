/*
 * Has the same fields as ProagroFilter plus an IdFiltro: an int defaulting to 0 and three optional
 * ids left null.
 */
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class SeguroProagroFilter : QueryFilter
    {
        public int IdFiltro { get; set; } = 0;
        public int? IdUnidadeDeAtendimento { get; set; }
        public int? IdTipoDeEmprestimo { get; set; }
        public int? IdTipoDeCultura { get; set; }
    }
}
