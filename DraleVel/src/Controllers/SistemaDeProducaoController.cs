using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class SistemaDeProducaoController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
