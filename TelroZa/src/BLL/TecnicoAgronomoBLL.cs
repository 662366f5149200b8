/*
 * Looks up agronomist technicians by user name with SQL LIKE. One method returns an ordered query
 * of active, non-deleted technicians, optionally limited to a service unit, and another returns a
 * short suggestion list.
 */
using System.Linq;
using TelroZa.Context;
using PrivatraUtil3;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;

namespace TelroZa.BLL
{
	public static class TecnicoAgronomoBLL
	{
		public static IQueryable<TecnicoAgronomo> ListarNaoExcluidosEAtivos(string busca, int? idUnidadeAtendimento)
		{
			var tecnicos = QueryNaoExcluidos(busca);
			tecnicos = tecnicos.Where(c => c.Usuario.Ativo);

			if (idUnidadeAtendimento != null)
			{
				// Keeps only technicians whose user has a link to the given service unit id.
				tecnicos = tecnicos.Where(q => q.Usuario.UsuarioUnidadeAtendimentos
					.Select(uua => uua.IdUnidadeAtendimento)
					.Any(id => id == idUnidadeAtendimento));
			}

			return tecnicos.OrderBy(c => c.Usuario.Nome);
		}

		private static IQueryable<TecnicoAgronomo> QueryNaoExcluidos(string busca = null)
		{
			var tecnicos = BancoDados.GetDataContext().TecnicoAgronomos.Where(c => !c.Excluido);

			if (!string.IsNullOrWhiteSpace(busca))
				tecnicos = tecnicos.Where(c => SqlMethods.Like(c.Usuario.Nome, StringHelper.MakeLike(busca)));

			return tecnicos;
		}

		public static List<TecnicoAgronomo> Suggest(string busca)
		{
			System.Linq.IQueryable<TecnicoAgronomo> tecnicos = BancoDados.GetDataContext().TecnicoAgronomos;

			if (!StringHelper.IsNullOrEmpty(busca))
				tecnicos = tecnicos.Where(u => SqlMethods.Like(u.Usuario.Nome, StringHelper.MakeLike(busca)));

			// This query has no deleted or active filter. The twenty rows are taken before
			// sorting, so only those twenty are ordered by name.
			return tecnicos.Take(20).OrderBy(u => u.Usuario.Nome).ToList();
		}
	}
}
