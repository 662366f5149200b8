using ParceiroRural.Domain.Context;
using System.Linq;
using System.Web.Mvc;
using System;

namespace DraleVel.Controllers
{
    public sealed class MotivoDeDevolucaoController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public MotivoDeDevolucaoController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Create(int id = 0)
        {
            // With the default id 0 no stored reason is expected to match, so the form opens empty
            // for creating a new reason.
            var motivoDeDevolucao = _context.MotivosDeDevolucao
                .FirstOrDefault(q => q.Id == id);

            if(motivoDeDevolucao == null)
                return View();

            // The view receives an anonymous object, so its properties can only be read
            // dynamically; the view must use the names id and nome.
            return View(new {
                id = motivoDeDevolucao.Id,
                nome = motivoDeDevolucao.Nome
            });
        }

        /// <summary>
        /// Mesclar pre-fills the merge form the same way as Create.
        /// </summary>
        public ActionResult Mesclar(int id = 0)
        {
            var motivoDeDevolucao = _context.MotivosDeDevolucao
                .FirstOrDefault(q => q.Id == id);

            if (motivoDeDevolucao == null)
                return View();

            return View(new {
                id = motivoDeDevolucao.Id,
                nome = motivoDeDevolucao.Nome
            });
        }
    }
}
