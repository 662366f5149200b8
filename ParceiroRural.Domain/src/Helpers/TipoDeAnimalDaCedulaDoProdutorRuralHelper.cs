/*
 * Filters TipoDeAnimalDaCedulaDoProdutorRural records by their Ativo and Excluido flags. Each
 * filter has one overload for database queries and one for in-memory sequences.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;

namespace ParceiroRural.Domain.Helpers
{
    public static class TipoDeAnimalDaCedulaDoProdutorRuralHelper
    {
        /// <summary>
        /// The IQueryable overload puts the condition in the expression tree, so it becomes part of
        /// the generated SQL.
        /// </summary>
        public static IQueryable<TipoDeAnimalDaCedulaDoProdutorRural> Ativos(
            this IQueryable<TipoDeAnimalDaCedulaDoProdutorRural> query)
        {
            return query.Where(q => q.Ativo);
        }

        /// <summary>
        /// This overload filters objects already loaded, and lazily: nothing is checked until the
        /// result is enumerated.
        /// </summary>
        public static IEnumerable<TipoDeAnimalDaCedulaDoProdutorRural> Ativos(
            this IEnumerable<TipoDeAnimalDaCedulaDoProdutorRural> tipos)
        {
            return tipos.Where(q => q.Ativo);
        }

        /// <summary>
        /// Ativos and NaoExcluidos test separate flags, so a record can be active yet excluded.
        /// Callers who need both chain both.
        /// </summary>
        public static IQueryable<TipoDeAnimalDaCedulaDoProdutorRural> NaoExcluidos(
            this IQueryable<TipoDeAnimalDaCedulaDoProdutorRural> query)
        {
            return query.Where(q => !q.Excluido);
        }

        public static IEnumerable<TipoDeAnimalDaCedulaDoProdutorRural> NaoExcluidos(
            this IEnumerable<TipoDeAnimalDaCedulaDoProdutorRural> tipos)
        {
            return tipos.Where(q => !q.Excluido);
        }
    }
}
