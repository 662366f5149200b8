/*
 * Serves the Oficio index and create views, and answers searches with a partial view of the
 * matching results.
 */
using TelroZa.BLL;
using TelroZa.Context;
using IronBug.Pagination;
using IronBug.Security;
using System.Web.Mvc;
using System;


namespace DraleVel.Controllers
{
    public sealed class OficioController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult Create(int id = 0)
        {            
            return View(id);
        }

        public ActionResult _SearchSingle()
        {
            // The search term comes from the posted form field Busca, not from the query string.
            return PartialView(OficioBLL.Buscar(Request.Form["Busca"]));
        }
    }
}
