/*
 * Saves guarantees and lists one proposal's guarantees, using the caller's data context when one
 * is given and a new context otherwise.
 */
using System.Linq;
using TelroZa.Context;
using PrivatraUtil3.Linq;

namespace TelroZa.BLL
{
	public static class GarantiaBLL
	{
		public static void Salvar(Garantia garantia, ParceiroRuralDataContext db = null)
		{
			db = db ?? BancoDados.GetDataContext();

			garantia.Save(db);
		}

		public static IQueryable<Garantia> ListarPorProposta(int idProposta)
		{
			return BancoDados.GetDataContext().Garantias.Where(g => g.IdProposta == idProposta);
		}
	}
}
