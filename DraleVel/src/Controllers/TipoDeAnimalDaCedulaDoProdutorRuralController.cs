namespace DraleVel.Controllers
{
    using System;
    using System.Linq;
    using System.Web.Mvc;
    using ParceiroRural.Domain.Context;
    using ParceiroRural.Domain.Helpers;
    using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
    using ParceiroRural.Domain.ViewModels.TiposDeCulturaDaCedulaDeProdutorRural;

    public class TipoDeAnimalDaCedulaDoProdutorRuralController : BaseController
    {
        private readonly IParceiroRuralContext _contexto;

        public TipoDeAnimalDaCedulaDoProdutorRuralController(IParceiroRuralContext contexto)
        {
            _contexto = contexto;
        }

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// A null id gives a blank form; a deleted or missing id redirects to the blank form.
        /// </summary>
        public ActionResult Create(int? id = null)
        {
            TipoDeAnimalDaCedulaDoProdutorRural tipoDeAnimal = new TipoDeAnimalDaCedulaDoProdutorRural();

            if (id.HasValue)
            {
                // Soft-deleted animal types are filtered out, so they cannot be reopened for
                // editing through this action.
                tipoDeAnimal = _contexto.TiposDeAnimaisDaCedulaDeProdutorRural.NaoExcluidos().SingleOrDefault(t => t.Id == id);

                if (tipoDeAnimal == null)
                {
                    id = null;
                    return RedirectToAction("Create", new { id = id });
                }
            }

            // A fresh, unsaved entity is converted as well, so the view always gets a non-null
            // model.
            TipoDeAnimalDaCedulaDoProdutorRuralViewModel viewModel = TipoDeAnimalDaCedulaDoProdutorRuralViewModel.Converter(tipoDeAnimal);

            ViewBag.ViewModel = viewModel;
            return View(viewModel);
        }
    }
}
