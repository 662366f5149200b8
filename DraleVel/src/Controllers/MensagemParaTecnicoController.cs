/*
 * Serves just the Index view, passing no model to it.
 */
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class MensagemParaTecnicoController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
