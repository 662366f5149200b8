using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TelroZa.BLL;

namespace DraleVel.Controllers
{
    public sealed class UnidadeDeAtendimentoController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public UnidadeDeAtendimentoController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index()
        {
            var regioes = _context.Regioes.AsNoTracking().OrderBy(q => q.Nome).Select(q => new DropdownViewModel
            {
                Id = q.Id,
                Nome = q.Nome
            }).ToList();

            ViewBag.Json = new { Regioes = regioes };

            return View();
        }

        public ActionResult Contatos()
        {
            return View();
        }

        public ActionResult Create(int id = 0)
        {
            return View(id);
        }
    }
}
