namespace DraleVel.Controllers
{
    using System;
    using System.Linq;
    using System.Web.Mvc;
    using IronBug.Helpers;
    using ParceiroRural.Domain.AnexosNecessarios.Enums;
    using ParceiroRural.Domain.Context;
    using ParceiroRural.Domain.Gerais;
    using ParceiroRural.Domain.Gerais.Enums;
    using ParceiroRural.Domain.TiposDeEmprestimos.Enums;
    using ParceiroRural.Domain.ViewModels;

    /// <summary>
    /// Back-office screens for loan types; the editing itself happens in the view, which receives
    /// only the id and lookup lists.
    /// </summary>
    public sealed class TipoDeEmprestimoController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public TipoDeEmprestimoController(IParceiroRuralContext context)
        {
            _context = context;
        }
        public ActionResult Index()
        {
            ViewBag.Json = EnumHelper.ToViewModel<TipoDeRecurso>();
            return View();
        }

        /// <summary>
        /// An id of 0 opens the form for a new loan type; any other value is passed to the view to
        /// load for editing.
        /// </summary>
        public ActionResult Create(int id = 0)
        {
            ViewBag.Json = new
            {
                LocalDeUso = EnumHelper.ToViewModel<LocalDeUso>(),
                TipoDeRecurso = EnumHelper.ToViewModel<TipoDeRecurso>(),
                TipoDeOperacao = EnumHelper.ToViewModel<TipoDeOperacao>(),
                Enquadramento = EnumHelper.ToViewModel<Enquadramento>(),
                FinalidadeDoTipoDeEmprestimo = EnumHelper.ToViewModel<FinalidadeDoTipoDeEmprestimo>(),
                IndexadorDeJuros = _context.IndexadoresDeJuros.OrderBy(q => q.Descricao).Select(IndexadorDeJurosViewModel.Converter).ToList()
            };

            return View(id);
        }
    }
}
