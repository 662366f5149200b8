using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class PoliticaDePrivacidadeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
