/*
 * Renders the listing page with filter data and guards the create page by user role. Index loads
 * non-deleted stores and a status list into ViewBag.Json. Create lets administrators through and
 * requires other users to be EMatrizDoLojista or ELojista and to have an IdLoja.
 */
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using IronBug.Helpers;
using IronBug.Security;
using ParceiroRural.Domain.Relatorios.Enums;

namespace DraleVel.Controllers
{
    public sealed class LojistaController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public LojistaController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index()
        {
            // Projects only Id and Nome, sorted by Nome, so the view gets a small list of stores
            // not marked Excluido.
            var lojas = _context.Lojas
                .Where(q => !q.Excluido)
                .OrderBy(q => q.Nome)
                .Select(q => new { q.Id, q.Nome }).ToList();

            var status = EnumHelper.ToViewModel<TipoDeFiltroNullBoolean>();

            ViewBag.Json = new { lojas, status };

            return View();
        }

        public ActionResult Create(int id = 0)
        {
            if (!Usuario.Administrador && !Usuario.EMatrizDoLojista && !Usuario.ELojista)
            {
                MensagemDeErro("Usuário não tem dados suficientes para criar um lojista");
                return RedirecionarParaDashboard();
            }

            // Example: an ELojista user whose IdLoja is null passes the first test but is
            // redirected here with the same message.
            if (!Usuario.Administrador)
            {
                if (!Usuario.IdLoja.HasValue)
                {
                    MensagemDeErro("Usuário não tem dados suficientes para criar um lojista");
                    return RedirecionarParaDashboard();
                } 
            }
            
            return View(id);
        }
    }
}
