using System;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class ApontamentoController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Create(Int32 id = 0)
        {
            return View(id);
        }
    }
}
