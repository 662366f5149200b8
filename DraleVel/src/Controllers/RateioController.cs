/*
 * Returns the apportionment views; Create passes the route id, defaulting to 0.
 */
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RateioController : BaseController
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
