/*
 * Extends QueryFilter with one nullable TipoDeFiltroNullBoolean Ativo that stays null until a
 * caller sets it.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.Relatorios.Enums;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class TipoDeGarantiaQueryFilter : QueryFilter
    {
        public TipoDeFiltroNullBoolean? Ativo { get; set; }
    }
}
