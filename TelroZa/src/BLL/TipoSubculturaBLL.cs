/*
 * Lists subcultures of a crop type by description, selects one by id, and saves one through a new
 * data context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TelroZa.Context;
using PrivatraUtil3.Linq;

namespace TelroZa.BLL
{
    public static class TipoSubculturaBLL
    {
		public static List<TipoSubcultura> ListarPorTipoCultura(int idTipoCultura)
		{
			return BancoDados.GetDataContext().TipoSubculturas.Where(t => t.IdTipoCultura == idTipoCultura).OrderBy(t => t.Descricao).ToList();
		}

		public static TipoSubcultura Selecionar(int idTipoSubcultura, ParceiroRuralDataContext db)
		{
			// A null db falls back to a new context, even though this parameter has no default
			// value.
			db = db ?? BancoDados.GetDataContext();
			return db.TipoSubculturas.FirstOrDefault(t => t.Id == idTipoSubcultura);
		}

		public static void Salvar(TipoSubcultura tipoSubcultura)
		{
			tipoSubcultura.Save(BancoDados.GetDataContext());
		}
	}
}
