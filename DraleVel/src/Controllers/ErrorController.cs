using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class ErrorController : Controller
    {
        public ActionResult NotFound()
        {
            Response.StatusCode = 404;
            return View();
        }

        public ActionResult Index()
        {
            return View();
        }
    }
}
