/*
 * Has one action that renders the Index view without passing any model.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DraleVel.Api;

namespace DraleVel.Controllers
{
    public class UsuarioAtivoController : BaseController
    {
        // GET: UsuarioAtivo
        public ActionResult Index()
        {
            return View();
        }
    }
}
