using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class AgrupamentoDeAnexoNecessarioController : BaseController
    {
        // GET: /AgrupamentoDeAnexoNecessario/
        public ActionResult Index()
        {
            return View();
        }

        // GET: /AgrupamentoDeAnexoNecessario/Create
        public ActionResult Create(int id = 0)
        {
            return View(id);
        }
    }
}
