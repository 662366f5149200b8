/*
 * Filters for TipoDeCulturaDaCedulaDoProdutorRural queries by the Ativo and Excluido flags.
 */
using System.Linq;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;

namespace ParceiroRural.Domain.Helpers
{
    public static class TipoDeCulturaDaCedulaDoProdutorRuralHelper
    {
        /// <summary>
        /// Only IQueryable is accepted, so the condition joins the SQL before the query runs. The
        /// two filters test separate flags and can be chained.
        /// </summary>
        public static IQueryable<TipoDeCulturaDaCedulaDoProdutorRural> Ativos(
            this IQueryable<TipoDeCulturaDaCedulaDoProdutorRural> query)
        {
            return query.Where(q => q.Ativo);
        }

        public static IQueryable<TipoDeCulturaDaCedulaDoProdutorRural> NaoExcluidos(
            this IQueryable<TipoDeCulturaDaCedulaDoProdutorRural> query)
        {
            return query.Where(q => !q.Excluido);
        }
    }
}
