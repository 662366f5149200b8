/*
 * Loads every guarantor whose IdProposta equals the given id, using a new data context.
 */
using System.Collections.Generic;
using System.Linq;
using TelroZa.BLL;
using TelroZa.Context;
using PrivatraUtil3;

namespace TelroZa.BLL
{
    public static class AvalistaBLL
    {
        public static List<Avalista> ListarPorProposta(int id)
        {
            var db = BancoDados.GetDataContext();
            return db.Avalistas.Where(a => a.IdProposta == id).ToList();
        }
    }
}
