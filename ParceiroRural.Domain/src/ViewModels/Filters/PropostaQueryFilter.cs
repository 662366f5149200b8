/*
 * Carries QueryFilter's paging fields plus proposal criteria: an IdFiltro defaulting to 0, five
 * optional ids, two text fields and an optional Ativo state.
 */
using IronBug.Pagination;
using ParceiroRural.Domain.Relatorios.Enums;

namespace ParceiroRural.Domain.ViewModels.Filters
{
    public sealed class PropostaQueryFilter : QueryFilter
    {
        public int IdFiltro { get; set; } = 0;
        public int? IdUnidadeDeAtendimento { get; set; }
        public int? IdTipoDeEmprestimo { get; set; }
        public int? IdTipoDeCultura { get; set; }
        public int? IdSubcultura { get; set; }
        public int? IdCultura { get; set; }
        /// <summary>
        /// Criador and UsuarioAnalista are strings with no initializer, so they start as null, not
        /// as empty text.
        /// </summary>
        public string Criador { get; set; }
        public string UsuarioAnalista { get; set; }
        public TipoDeFiltroNullBoolean? Ativo { get; set; }

        public PropostaQueryFilter()
        {

        }
    }
}
