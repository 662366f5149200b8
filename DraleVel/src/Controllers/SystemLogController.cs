using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class SystemLogController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
