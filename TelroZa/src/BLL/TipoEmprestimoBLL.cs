/*
 * Provides loan-type lookups: active, non-deleted types ordered by description, a LIKE-filtered
 * suggestion list of up to twenty, and a single type by id.
 */
using TelroZa.Context;
using PrivatraUtil3;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq.SqlClient;

namespace TelroZa.BLL
{
	public static class TipoEmprestimoBLL
	{
		/// <summary>
		/// The Ativo and not-Excluido filter is shared by the listing and the suggestions.
		/// </summary>
		private static IQueryable<TipoEmprestimo> QueryAtivosENaoExcluido()
		{
			return BancoDados.GetDataContext().TipoEmprestimos.Where(t => t.Ativo && !t.Excluido);
		}

		public static IQueryable<TipoEmprestimo> ListarAtivosENaoExcluido()
		{
			return QueryAtivosENaoExcluido().OrderBy(t => t.Descricao);
		}

		public static List<TipoEmprestimo> Suggest(string busca)
		{
			System.Linq.IQueryable<TipoEmprestimo> tipos = QueryAtivosENaoExcluido();

			if (!StringHelper.IsNullOrEmpty(busca))
				tipos = tipos.Where(t => SqlMethods.Like(t.Descricao, StringHelper.MakeLike(busca)));

			return tipos.Take(20).OrderBy(t => t.Descricao).ToList();
		}

		/// <summary>
		/// Returns null when no type has this id, and uses the caller's context when one is given.
		/// </summary>
		public static TipoEmprestimo Selecionar(int id, ParceiroRuralDataContext db = null)
		{
			db = db ?? BancoDados.GetDataContext();

			return db.TipoEmprestimos.FirstOrDefault(t => t.Id == id);
		}
	}
}
