/*
 * Returns the report index view without loading any data.
 */
using System.Web.Mvc;
using TelroZa.BLL;
using TelroZa.Context;

namespace DraleVel.Controllers
{
    public sealed class RelatorioController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
