namespace DraleVel.Controllers
{
    using System.Web.Mvc;

    public sealed class TipoDeLimiteController : BaseController
    {
        /// <summary>
        /// An id of 0 means a new limit; loading happens in the view.
        /// </summary>
        public ActionResult Create(int id = 0)
        {
            return View(id);
        }

        public ActionResult Index()
        {
            return View();
        }
    }
}
