/*
 * Extends QueryFilter with an optional IdUnidadeAtendimento and two activity fields: a plain bool
 * Ativos, false by default, and a nullable Ativo.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.Relatorios.Enums;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class TecnicoAgronomoQueryFilter : QueryFilter
    {
        public int? IdUnidadeAtendimento { get; set; } = null;
        public bool Ativos { get; set; }
        public TipoDeFiltroNullBoolean? Ativo { get; set; }
    }
}
