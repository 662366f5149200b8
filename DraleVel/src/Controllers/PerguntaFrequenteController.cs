namespace DraleVel.Controllers
{
    using System.Web.Mvc;

    /// <summary>
    /// Representa o controller do recurso de Perguntas Frequentes.
    /// </summary>
    public sealed class PerguntaFrequenteController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// An id of 0 opens a new FAQ entry.
        /// </summary>
        public ActionResult Create(int id = 0)
        {
            return View(id);
        }

        /// <summary>
        /// A separate read-only view for browsing the FAQs, apart from the admin list.
        /// </summary>
        public ActionResult Consultar()
        {
            return View();
        }
    }
}
