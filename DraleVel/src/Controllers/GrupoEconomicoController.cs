using System.Web.Mvc;
using ParceiroRural.Domain.GruposEconomicos;

namespace DraleVel.Controllers
{
    public sealed class GrupoEconomicoController : Controller
    {
        private readonly IApresentadorDeGrupoEconomico _apresentadorDeGrupoEconomico;

        public GrupoEconomicoController(IApresentadorDeGrupoEconomico apresentadorDeGrupoEconomico)
        {
            _apresentadorDeGrupoEconomico = apresentadorDeGrupoEconomico;
        }

        public ActionResult Html(string contaCorrente, int? idProposta)
        {
            var grupoEconomicoViewModel = _apresentadorDeGrupoEconomico.Apresentar(contaCorrente, idProposta);

            return PartialView(grupoEconomicoViewModel);
        }
    }
}
