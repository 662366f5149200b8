using IronBug.Helpers;
using ParceiroRural.Domain.TiposDeCultura;
using ParceiroRural.Domain.TiposDeCultura.Enums;
using System;
using System.Web;
using System.Web.Mvc;
using TelroZa.BLL;

namespace DraleVel.Controllers
{
    public sealed class TipoDeCulturaController : BaseController
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Create(int id = 0)
        {
            ViewBag.Json = new
            {
                Id = id,
                FinalidadesDaCultura = EnumHelper.ToViewModel<FinalidadeDaCultura>()
            };

            return View(id);
        }
    }
}
