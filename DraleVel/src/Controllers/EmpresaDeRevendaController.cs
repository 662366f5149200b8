namespace DraleVel.Controllers
{
    using System.Web.Mvc;

    public sealed class EmpresaDeRevendaController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// An id of 0 means a new reseller; loading happens in the view.
        /// </summary>
        public ActionResult Create(int id = 0)
        {
            return View(id);
        }
    }
}
