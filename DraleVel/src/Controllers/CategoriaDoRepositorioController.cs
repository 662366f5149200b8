/*
 * Serves the repository-category list page, plus a create page whose model is the id, defaulting
 * to 0.
 */
namespace DraleVel.Controllers
{
    public sealed class CategoriaDoRepositorioController : BaseController
    {
        public System.Web.Mvc.ActionResult Index()
        {
            return View();
        }

        public System.Web.Mvc.ActionResult Create(int id = 0)
        {
            return View(id);
        }
    }
}
