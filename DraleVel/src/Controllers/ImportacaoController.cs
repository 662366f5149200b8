using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class ImportacaoController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
