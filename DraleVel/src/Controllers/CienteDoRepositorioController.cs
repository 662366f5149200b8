/*
 * Marks every pending acknowledgement of the active user (those with no Data) as acknowledged now.
 * It saves them in one submit and then returns to the repository query page.
 */
using TelroZa.Context;
using System;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using PrivatraUtil3;

namespace DraleVel.Controllers
{
    public sealed class CienteDoRepositorioController : PrivatraController
    {
        public ActionResult TomarCiencia()
        {
            var context = BancoDados.GetDataContext();

            var modelo = context
                .CienteDoRepositorios.Where(q => q.IdUsuario == UsuarioAtivo.Id && q.Data == null);

            // One timestamp is captured so that all updated rows share the same acknowledgement
            // time.
            var now = DateTime.Now;

            modelo.ForEach(c => c.Data = now);

            context.SubmitChanges();

            return RedirectToAction("Consultar", "Repositorio");
        }
    }
}
