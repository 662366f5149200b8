/*
 * Picks the highest-versioned entity from a sequence.
 */
using System.Collections.Generic;
using System.Linq;
using TelroZa.Models.Entidades;

namespace TelroZa.Helpers
{
    public static class EntidadeHelper
	{
		public static T UltimaVersao<T>(this IEnumerable<T> fonte) where T : IEntidadeVersionada
		{
			// Goes through the IQueryable overload so both forms share one ordering rule.
			return fonte.AsQueryable().UltimaVersao();
		}
		public static T UltimaVersao<T>(this IQueryable<T> fonte) where T : IEntidadeVersionada
		{
			// An empty source gives default(T); the order among equal Versao values is not fixed.
			return fonte.OrderByDescending(t => ((IEntidadeVersionada)t).Versao).FirstOrDefault();
		}
	}
}
