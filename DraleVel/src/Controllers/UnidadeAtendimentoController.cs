using IronBug.Helpers;
using System.Linq;
using System.Web.Mvc;
using TelroZa.BLL;
using TelroZa.Context;

namespace DraleVel.Controllers
{
    public sealed class UnidadeAtendimentoController : PrivatraController<UnidadeAtendimento>
    {
        public override ActionResult _SearchMultiple()
        {
            string busca = Request.Form["Busca"] ?? "";

            return View(UnidadeAtendimentoBLL.Buscar(busca));
        }

        public JsonResult _Suggest()
        {
            var term = Request.QueryString["term"] ?? string.Empty;

            return Json(UnidadeAtendimentoBLL.Suggest(term).Select(a => new { Id = a.Id, Text = a.Nome }), JsonRequestBehavior.AllowGet);
        }
    }
}
