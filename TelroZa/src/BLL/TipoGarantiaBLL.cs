/*
 * Lists the guarantee types whose Descricao matches a search pattern and that are active and not
 * excluded, sorted by Descricao.
 */
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using TelroZa.Context;
using PrivatraUtil3;

namespace TelroZa.BLL
{
    public static class TipoGarantiaBLL
    {
        public static List<TipoGarantia> ListarAtivosENaoExcluidos(string busca)
        {
            var db = BancoDados.GetDataContext();
            busca = StringHelper.MakeLike(busca);
            // MakeLike turns the search text into a LIKE pattern first, so the filter and ordering
            // run in SQL before ToList materializes the rows.
            return db.TipoGarantias.Where(t => SqlMethods.Like(t.Descricao, busca) && t.Ativo && !t.Excluido).OrderBy(d => d.Descricao).ToList();
        }
    }
}
