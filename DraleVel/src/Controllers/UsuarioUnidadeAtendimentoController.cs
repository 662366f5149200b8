/*
 * Adds to the generic controller a List action showing the service-unit links of the user whose id
 * is given.
 */
using System.Web.Mvc;
using DraleVel.Api;
using TelroZa.BLL;
using TelroZa.Context;
using IronBug.Mappers;

namespace DraleVel.Controllers
{
    public sealed class UsuarioUnidadeAtendimentoController : PrivatraController<TelroZa.Context.UsuarioUnidadeAtendimento>
    {
        public ActionResult List(int id)
        {
            return View(UsuarioUnidadeAtendimentoBLL.ListarPorUsuario(id));
        }

    }

}
