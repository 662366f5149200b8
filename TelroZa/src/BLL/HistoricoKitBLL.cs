/*
 * Fetches one HistoricoKit by id.
 */
using System.Linq;
using TelroZa.Context;

namespace TelroZa.BLL
{
    public static class HistoricoKitBLL
    {
        public static HistoricoKit Selecionar(int id)
        {
            // Returns null when no row matches and throws if more than one does.
            return BancoDados.GetDataContext().HistoricoKits.SingleOrDefault(h => h.Id == id);
        }
    }
}
