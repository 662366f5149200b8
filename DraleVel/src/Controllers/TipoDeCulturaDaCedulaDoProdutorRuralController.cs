namespace DraleVel.Controllers
{
    using System;
    using System.Linq;
    using System.Web.Mvc;
    using IronBug.Helpers;
    using ParceiroRural.Domain.Context;
    using ParceiroRural.Domain.Helpers;
    using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
    using ParceiroRural.Domain.ViewModels.TiposDeCulturaDaCedulaDeProdutorRural;

    public class TipoDeCulturaDaCedulaDoProdutorRuralController : BaseController
    {
        private readonly IParceiroRuralContext _contexto;

        public TipoDeCulturaDaCedulaDoProdutorRuralController(IParceiroRuralContext contexto)
        {
            _contexto = contexto;
        }

        /// <summary>
        /// The crop groups are sent even on the list page, presumably for filtering or for showing
        /// group names.
        /// </summary>
        public ActionResult Index()
        {
            ViewBag.ViewModel = new
            {
                GruposDaCultura = EnumHelper.ToViewModel<GrupoDaCulturaDaCedulaDoProdutorRural>()
            };

            return View();
        }

        /// <summary>
        /// Same pattern as the other credit-note types: null id creates, an unknown or deleted id
        /// redirects to the empty form.
        /// </summary>
        public ActionResult Create(int? id = null)
        {
            TipoDeCulturaDaCedulaDoProdutorRural tipoDeCultura = new TipoDeCulturaDaCedulaDoProdutorRural();

            if (id.HasValue)
            {
                tipoDeCultura = _contexto.TiposDeCulturaDaCedulaDeProdutorRural.NaoExcluidos().SingleOrDefault(t => t.Id == id);

                if (tipoDeCultura == null)
                {
                    id = null;
                    return RedirectToAction("Create", new { id = id });
                }
            }

            // The second argument is passed as true only here; it changes what Converter includes,
            // so check Converter before changing it.
            TipoDeCulturaDaCedulaDoProdutorRuralViewModel viewModel = TipoDeCulturaDaCedulaDoProdutorRuralViewModel.Converter(tipoDeCultura, true);

            // ViewBag bundles the model with the group list so the client script gets both in one
            // object.
            ViewBag.ViewModel = new
            {
                TipoDeCulturaDaCedulaDoProdutorRural = viewModel,
                GruposDaCultura = EnumHelper.ToViewModel<GrupoDaCulturaDaCedulaDoProdutorRural>()
            };

            return View(viewModel);
        }
    }
}
