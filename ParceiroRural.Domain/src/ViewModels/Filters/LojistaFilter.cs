/*
 * Extends QueryFilter with an optional Ativo state and an optional IdLoja; both are explicitly
 * initialised to null.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.Relatorios.Enums;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public class LojistaFilter : QueryFilter
    {
        public TipoDeFiltroNullBoolean? Ativo { get; set; } = null;
        public int? IdLoja { get; set; } = null;
    }
}
