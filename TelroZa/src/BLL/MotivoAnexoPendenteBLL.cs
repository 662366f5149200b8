/*
 * Lists pending-attachment reasons ordered by description, optionally filtered with SQL LIKE on
 * the description using a pattern built from the search text.
 */
using System.Linq;
using TelroZa.Context;
using System.Data.Linq.SqlClient;
using PrivatraUtil3;

namespace TelroZa.BLL
{
    public static class MotivoAnexoPendenteBLL
    {
        private static IQueryable<MotivoAnexoPendente> Listar()
        {
            return BancoDados
                .GetDataContext()
                .MotivoAnexoPendentes
                .OrderBy(m => m.Descricao);
        }

        public static IQueryable<MotivoAnexoPendente> Buscar(string busca)
        {
            var query = Listar();

            // A null, empty or whitespace search returns every reason.
            if (!string.IsNullOrWhiteSpace(busca))
            {
                busca = StringHelper.MakeLike(busca);
                query = query.Where(q => SqlMethods.Like(q.Descricao, busca));
            }

            return query.OrderBy(q => q.Descricao);

        }
    }
}
