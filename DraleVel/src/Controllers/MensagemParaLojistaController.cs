/*
 * Its only action returns the default Index view without a model.
 */
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class MensagemParaLojistaController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
