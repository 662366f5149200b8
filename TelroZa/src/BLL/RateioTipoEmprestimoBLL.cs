/*
 * Suggests up to ten active, non-deleted loan types whose description matches the search through
 * SQL LIKE.
 */
using TelroZa.Context;
using PrivatraUtil3;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq.SqlClient;

namespace TelroZa.BLL
{
	public static class RateioTipoEmprestimoBLL
	{
		public static List<TipoEmprestimo> SuggestTipoEmprestimo(string busca)
		{
			System.Linq.IQueryable<TipoEmprestimo> tipos = TipoEmprestimoBLL.ListarAtivosENaoExcluido();

			if (!StringHelper.IsNullOrEmpty(busca))
				tipos = tipos.Where(t => SqlMethods.Like(t.Descricao, StringHelper.MakeLike(busca)));

			// Take runs on a query already ordered by Descricao, so these are the first ten by
			// description.
			return tipos.Take(10).OrderBy(t => t.Descricao).ToList();
		}
	}
}
