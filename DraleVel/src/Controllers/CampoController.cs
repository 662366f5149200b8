/*
 * Controller whose single action renders its default view with no model.
 */
namespace DraleVel.Controllers
{
    public sealed class CampoController : BaseController
    {
        public System.Web.Mvc.ActionResult Index()
        {
            return View();
        }
    }
}
