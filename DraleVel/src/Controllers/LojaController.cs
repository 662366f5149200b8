/*
 * Serves the store index page and a create page whose view model is the id, or 0 when it is
 * omitted.
 */
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class LojaController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Create(int id = 0)
        {
            return View(id);
        }
    }
}
