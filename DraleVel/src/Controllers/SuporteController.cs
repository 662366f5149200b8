using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Web.Mvc;

namespace DraleVel.Controllers
{

    public sealed class SuporteController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
