using IronBug.Helpers;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Relatorios.Enums;
using TelroZa.BLL;

namespace DraleVel.Controllers
{
    public sealed class TipoGarantiaController : BaseController
    {
        public ActionResult Index()
        {
            ViewBag.Json = new { TipoDeFiltro = EnumHelper.ToViewModel<TipoDeFiltroNullBoolean>() };
            return View();
        }

        public ActionResult Create(int id = 0)
        {
            ViewBag.AcoesDaGarantia = EnumHelper.ToViewModel<AcaoDaGarantia>();
            return View(id);
        }

        [OutputCache(VaryByParam = "Busca", Duration = 600)]
        public ActionResult _SearchSingle()
        {
            string busca = Request.Form["Busca"] ?? "";
            return View(TipoGarantiaBLL.ListarAtivosENaoExcluidos(busca));
        }

        public ActionResult _Suggest(string term)
        {
            return Json(TipoGarantiaBLL.ListarAtivosENaoExcluidos(term).Select(a => new { Id = a.Id, Text = a.Descricao }), JsonRequestBehavior.AllowGet);
        }
    }
}
