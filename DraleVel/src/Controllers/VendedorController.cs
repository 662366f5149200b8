using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.EmpresasDeRevenda;
using ParceiroRural.Domain.Relatorios.Enums;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TelroZa.BLL;

namespace DraleVel.Controllers
{
    public sealed class VendedorController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public VendedorController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index()
        {
            var result = _context.EmpresasDeRevenda.AsNoTracking()
                .OrderBy(q => q.Nome).Select(q => new
                {
                    q.Id,
                    q.Nome
                }).ToList();

            ViewBag.EmpresasDeRevenda = Json(result, JsonRequestBehavior.DenyGet);
            ViewBag.TipoDeFiltro = EnumHelper.ToViewModel<TipoDeFiltroNullBoolean>();

            return View();
        }

        public ActionResult Create(int id = 0)
        {
            return View(id);
        }
    }
}
