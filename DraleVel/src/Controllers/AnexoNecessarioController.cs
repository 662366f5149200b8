/*
 * Serves two MVC pages, an index and a create form, each handing its view values converted from
 * enum types by EnumHelper.ToViewModel through ViewBag.Json.
 */
namespace DraleVel.Controllers
{
    using System;
    using System.Web.Mvc;

    using IronBug.Helpers;

    using ParceiroRural.Domain.AnexosNecessarios.Enums;
    using ParceiroRural.Domain.Relatorios.Enums;

    public sealed class AnexoNecessarioController : BaseController
    {
        public ActionResult Index()
        {
            object locaisDeUso = EnumHelper.ToViewModel<LocalDeUso>();
            object filtrosNullBoolean = EnumHelper.ToViewModel<TipoDeFiltroNullBoolean>();
            // The anonymous object's property names are the keys the view reads, so renaming them
            // changes what the page receives.
            ViewBag.Json = new { LocaisDeUso = locaisDeUso, FiltrosNullBoolean = filtrosNullBoolean };
            return View();
        }

        public ActionResult Create(int id = 0)
        {
            object tiposDeAnexo = EnumHelper.ToViewModel<TipoDeAnexoNecessario>();
            ViewBag.Json = new { TiposDeAnexo = tiposDeAnexo };
            // The id, zero when the request has none, becomes the view's model.
            return View(id);
        }
    }
}
