using IronBug.Helpers;
using ParceiroRural.Domain.Relatorios.Enums;
using System;
using System.Linq;
using System.Web.Mvc;
using TelroZa.BLL;
using TelroZa.Context;
using PrivatraUtil3;
using EnumHelper = IronBug.Helpers.EnumHelper;

namespace DraleVel.Controllers
{
    public sealed class TecnicoAgronomoController : BaseController
    {
        public ActionResult Index()
        {
            ViewBag.Json = new { TipoDeFiltro = EnumHelper.ToViewModel<TipoDeFiltroNullBoolean>() };
            return View();
        }

        public ActionResult Create(int id = 0)
        {
            return View(id);
        }

        public ActionResult _SearchSingle()
        {
            string busca = Request.Form["Busca"] ?? "";
            int idUnidadeAtendimento = PrivatraUtil3.IntHelper.ToInt32(Request.Form["IdUnidadeAtendimentoAssociado"], 0);

            ViewBag.UnidadeAtendimentoFiltro = idUnidadeAtendimento != 0 ? UnidadeAtendimentoBLL.Selecionar(idUnidadeAtendimento).Nome : null;

            IQueryable<TecnicoAgronomo> tecnicos = TecnicoAgronomoBLL.ListarNaoExcluidosEAtivos(busca, idUnidadeAtendimento);
            return PartialView(new PagedList<TecnicoAgronomo>(tecnicos, true));
        }

        public JsonResult _Suggest()
        {
            var term = Request.QueryString["term"] ?? string.Empty;

            return Json(TecnicoAgronomoBLL.Suggest(term).Select(a => new { Id = a.IdUsuario, Text = a.Usuario.Nome }), JsonRequestBehavior.AllowGet);
        }
    }
}
