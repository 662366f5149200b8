using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.SystemLogs.Enums;
using System.Data.Entity;
using System.Web.Mvc;
using DraleVel.Permissoes;
using static IronBug.Helpers.EnumHelper;

namespace DraleVel.Controllers
{
    [PermissaoAdministrador(true)]
    public sealed class AdminController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public AdminController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult AssumirIdentidade()
        {
            var uas = _context.UnidadesDeAtendimento.AsNoTracking();
            ViewBag.Json = new { UnidadesDeAtendimento = UnidadeDeAtendimentoHelper.ToDropdown(uas) };

            return View();
        }

        public ActionResult TrocarStatusDaProposta()
        {
            return View();
        }

        public ActionResult TrocarNumeroDaCedula()
        {
            return View();
        }

        public ActionResult TrocarAssociadoDaProposta()
        {
            return View();
        }

        public ActionResult Logs()
        {
            return View();
        }

        public ActionResult SystemLog()
        {
            var levels = ToViewModel<Level>();
            ViewBag.Json = new { levels };
            return View();
        }
    }
}
