using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class CargoController : BaseController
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
