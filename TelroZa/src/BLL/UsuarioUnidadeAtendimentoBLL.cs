/*
 * Lists one user's service-unit links, ordered by unit name and read into a list.
 */
using System.Collections.Generic;
using System.Linq;
using TelroZa.Context;

namespace TelroZa.BLL
{
	public static class UsuarioUnidadeAtendimentoBLL
	{
		public static List<UsuarioUnidadeAtendimento> ListarPorUsuario(int idUsuario)
		{
			return BancoDados.GetDataContext().UsuarioUnidadeAtendimentos.Where(t => t.IdUsuario == idUsuario).OrderBy(t => t.UnidadeAtendimento.Nome).ToList();
		}
	}
}
