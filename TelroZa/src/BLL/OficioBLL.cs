/*
 * Searches registry offices by matching the search text against the office description or its city
 * name, ordering by description and returning at most ten.
 */
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using TelroZa.Context;
using PrivatraUtil3;

namespace TelroZa.BLL
{
    public static class OficioBLL
    {
        public static List<Oficio> Buscar(string busca)
        {
            ParceiroRuralDataContext db = BancoDados.GetDataContext();

            // MakeLike turns the search text into the pattern used by both LIKE comparisons below.
            busca = StringHelper.MakeLike(busca);

            return db.Oficios.Where(o => SqlMethods.Like(o.Descricao, busca) || SqlMethods.Like(o.Cidade.Nome, busca))
                .OrderBy(o => o.Descricao)
                .Take(10)
                .ToList();
        }
    }
}
