namespace DraleVel.Controllers
{
    using System;
    using System.Linq;
    using System.Web.Mvc;
    using ParceiroRural.Domain.Context;
    using ParceiroRural.Domain.Helpers;
    using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
    using ParceiroRural.Domain.ViewModels.TiposDeCulturaDaCedulaDeProdutorRural;

    public class TipoDeMedidaDaCedulaDoProdutorRuralController : BaseController
    {
        private readonly IParceiroRuralContext _contexto;

        public TipoDeMedidaDaCedulaDoProdutorRuralController(IParceiroRuralContext contexto)
        {
            _contexto = contexto;
        }

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// A null id opens a blank form; a given id must match a record that has not been
        /// soft-deleted.
        /// </summary>
        public ActionResult Create(int? id = null)
        {
            TipoDeMedidaDaCedulaDoProdutorRural tipoDeMedida = new TipoDeMedidaDaCedulaDoProdutorRural();
            TipoDeMedidaDaCedulaDoProdutorRuralViewModel viewModel = new TipoDeMedidaDaCedulaDoProdutorRuralViewModel();

            if (id.HasValue)
            {
                // SingleOrDefault throws if two non-deleted rows share the id, and returns null
                // when none match.
                tipoDeMedida = _contexto.TiposDeMedidaDaCedulaDeProdutorRural.NaoExcluidos().SingleOrDefault(t => t.Id == id);

                if (tipoDeMedida == null)
                {
                    // An unknown or deleted id redirects to the blank form instead of showing an
                    // error, so stale links fall back to creation.
                    id = null;
                    return RedirectToAction("Create", new { id = id });
                }
            }

            // For a new record these copy the defaults of a fresh entity, so Id is 0.
            viewModel.Id = tipoDeMedida.Id;
            viewModel.Nome = tipoDeMedida.Nome;

            // The same model goes both to ViewBag and as the view model; the view may read either.
            ViewBag.ViewModel = viewModel;
            return View(viewModel);
        }
    }
}
