/*
 * Drops TipoDeMedidaDaCedulaDoProdutorRural records flagged Excluido, for both database queries
 * and loaded sequences.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;

namespace ParceiroRural.Domain.Helpers
{
    public static class TipoDeMedidaDaCedulaDoProdutorRuralHelper
    {
        /// <summary>
        /// The condition stays in the expression tree and is translated into the SQL.
        /// </summary>
        public static IQueryable<TipoDeMedidaDaCedulaDoProdutorRural> NaoExcluidos(
            this IQueryable<TipoDeMedidaDaCedulaDoProdutorRural> query)
        {
            return query.Where(q => !q.Excluido);
        }

        /// <summary>
        /// This overload filters lazily in memory: records are checked only when the result is
        /// enumerated.
        /// </summary>
        public static IEnumerable<TipoDeMedidaDaCedulaDoProdutorRural> NaoExcluidos(
            this IEnumerable<TipoDeMedidaDaCedulaDoProdutorRural> tipos)
        {
            return tipos.Where(q => !q.Excluido);
        }
    }
}
