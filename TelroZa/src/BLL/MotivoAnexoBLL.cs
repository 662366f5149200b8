/*
 * Returns all attachment reasons sorted by description as a deferred query.
 */
using System.Linq;
using TelroZa.Context;

namespace TelroZa.BLL
{
    public static class MotivoAnexoBLL
    {
        public static IQueryable<MotivoAnexo> Listar()
        {
            return BancoDados.GetDataContext().MotivoAnexos.OrderBy(m => m.Descricao);
        }
    }
}
