/*
 * Overrides the generic Index to search reasons by the q query string, treating a missing q as
 * empty, and shows them as a paged list.
 */
using System.Web.Mvc;
using DraleVel.Api;
using TelroZa.BLL;
using TelroZa.Context;

namespace DraleVel.Controllers
{
    public sealed class MotivoAnexoPendenteController : PrivatraController<MotivoAnexoPendente>
    {
        public override ActionResult Index()
        {
            var busca = Request.QueryString["q"] ?? "";
            return View(MotivoAnexoPendenteBLL.Buscar(busca).ToPagedList());
        }
    }
}
