/*
 * Extends QueryFilter with a LocalDeUso, two TipoDeFiltroNullBoolean flags and two nullable
 * booleans.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Relatorios.Enums;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public class AnexoNecessarioQueryFilter : QueryFilter
    {
        /// <summary>
        /// LocalDeUso, Ativo and Obrigatorio are not nullable, so when unassigned they hold their
        /// enum's default value.
        /// </summary>
        public LocalDeUso LocalDeUso { get; set; }
        public TipoDeFiltroNullBoolean Ativo { get; set; }
        public TipoDeFiltroNullBoolean Obrigatorio { get; set; }
        public bool? RemoverGarantias { get; set; }
        public bool? PodeAdicionarTipoDeEmprestimo { get; set; }
    }
}
