using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class EmpreendimentoController : BaseController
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
