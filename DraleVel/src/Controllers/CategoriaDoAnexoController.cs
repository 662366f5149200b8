using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class CategoriaDoAnexoController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// With no id in the route or query, id binds to 0, and that value is passed to the view as
        /// its model.
        /// </summary>
        public ActionResult Create(int id = 0)
        {
            return View(id);
        }
    }
}
