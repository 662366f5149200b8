/*
 * Autocomplete endpoint that returns the Id and Descricao of loan types suggested for the "term"
 * query value.
 */
using ParceiroRural.Domain.Helpers;
using System.Linq;
using System.Web.Mvc;
using TelroZa.BLL;
using TelroZa.Context;

namespace DraleVel.Controllers
{
    public sealed class RateioTipoEmprestimoController : PrivatraController
    {
        public JsonResult _Suggest()
        {
            // A missing "term" becomes an empty string before the lookup.
            var tiposEmprestimos = RateioTipoEmprestimoBLL.SuggestTipoEmprestimo(Request.QueryString["term"] ?? string.Empty).Select(a => new { a.Id, a.Descricao });

            return Json(tiposEmprestimos, JsonRequestBehavior.AllowGet);
        }
    }
}
