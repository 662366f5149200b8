/*
 * Serves an Index view and a Create view receiving the route id, zero when omitted.
 */
using System.Web.Mvc;
using DraleVel.Api;
using TelroZa.BLL;

namespace DraleVel.Controllers
{
    public sealed class TipoDeSeguroController : BaseController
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
