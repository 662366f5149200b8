/*
 * Lists all pending-item types as a deferred query ordered by description.
 */
using System.Linq;
using TelroZa.Context;

namespace TelroZa.BLL
{
	public static class TipoPendenciaBLL
	{
		public static IQueryable<TipoPendencia> Listar()
		{
			return BancoDados.GetDataContext().TipoPendencias.OrderBy(m => m.Descricao);
		}
	}
}
