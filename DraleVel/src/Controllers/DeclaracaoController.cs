using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class DeclaracaoController : BaseController
    {
        // GET
        public ActionResult Index()
        {
            return View();
        }
    }
}
