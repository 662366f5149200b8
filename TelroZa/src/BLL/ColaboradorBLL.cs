/*
 * Queries for collaborators tied to a given service unit who hold a specific profile type. The
 * caller supplies the data context and gets back composable, unexecuted queries. The two methods
 * differ only in the TipoColaborador value they require.
 */
using System.Web.Mvc;
using TelroZa.Context;
using TelroZa.Models;
using PrivatraUtil3;
using DraleVel.Enumeradores;
using System.Linq;

namespace TelroZa.BLL
{
    public static class ColaboradorBLL
    {
        public static IQueryable<Colaborador> ListarGerentesAdministrativosEFinanceiro(ParceiroRuralDataContext db, int idUnidadeAtendimento)
        {
            // A collaborator qualifies when any of its user's unit links has the given unit id and
            // any of its profiles has the administrative-financial manager type.
            var query =
                from c in db.Colaboradors
                where
                    c.Usuario.UsuarioUnidadeAtendimentos.Select(u => u.IdUnidadeAtendimento).Any(id => id == idUnidadeAtendimento)
                    && c.ColaboradorPerfils.Any(cp => cp.TipoUsuario == (int)TipoColaborador.GerenteAdministrativoFinanceiro)
                select c;

            return query;
        }

        public static IQueryable<Colaborador> ListarGerentesDeUnidadesDeAtendimento(ParceiroRuralDataContext db, int idUnidadeAtendimento)
        {
            // Same filter as above, but requiring the Gerente profile type.
            var query =
                from c in db.Colaboradors
                where
                    c.Usuario.UsuarioUnidadeAtendimentos.Select(u => u.IdUnidadeAtendimento).Any(id => id == idUnidadeAtendimento)
                    && c.ColaboradorPerfils.Any(cp => cp.TipoUsuario == (int)TipoColaborador.Gerente)
                select c;

            return query;
        }
    }
}
