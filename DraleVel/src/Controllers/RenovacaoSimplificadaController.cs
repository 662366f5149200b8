using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RenovacaoSimplificadaController : BaseController
    {
        [HttpGet]
        public ActionResult Index()
        {
            return View();
        }
    }
}
