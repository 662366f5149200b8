/*
 * Serves the resource-type code page by returning its default view with no model.
 */
using TelroZa.Context;
using TelroZa.Relatorios;
using System;
using System.Web;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class CodigoTipoDeRecursoController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
