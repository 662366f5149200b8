/*
 * Renders the default Index view; it has no other action.
 */
using System;
using System.Web.Mvc;

namespace DraleVel.Controllers
{

    public sealed class PermissaoController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
