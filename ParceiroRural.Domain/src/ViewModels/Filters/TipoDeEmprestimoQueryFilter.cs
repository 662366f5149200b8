/*
 * Extends QueryFilter with IdTipoDeEmprestimo, which starts at 0, and three optional criteria
 * initialised to null: TipoRecurso, IdProposta and a nullable bool Ativo.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.Gerais.Enums;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class TipoDeEmprestimoQueryFilter : QueryFilter
    {
        public int IdTipoDeEmprestimo { get; set; } = 0;
        public TipoDeRecurso? TipoRecurso { get; set; } = null;
        public int? IdProposta { get; set; } = null;
        public bool? Ativo { get; set; } = null;
    }
}
