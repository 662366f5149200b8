/*
 * Extends QueryFilter with three optional ids (IdUnidadeDeAtendimento, IdTipoDeEmprestimo and
 * IdTipoDeCultura), each null by default.
 */
using IronBug.Pagination;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public class ProagroFilter : QueryFilter
    {
        public int? IdUnidadeDeAtendimento { get; set; }
        public int? IdTipoDeEmprestimo { get; set; }
        public int? IdTipoDeCultura { get; set; }
    }
}
