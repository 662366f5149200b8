namespace DraleVel.Controllers
{
    using System.Web.Mvc;

    public sealed class EmpresaDePericiaController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// An id of 0 means a new appraisal firm.
        /// </summary>
        public ActionResult Create(int id = 0)
        {
            return View(id);
        }
    }
}
