using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web.Mvc;
using TelroZa.BLL;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Controllers
{
    public sealed class TipoEmprestimoController : PrivatraController<TipoEmprestimo>
    {
        private readonly ParceiroRuralDataContext _context;

        public TipoEmprestimoController(ParceiroRuralDataContext context)
        {
            _context = context;
        }

        public override ActionResult _SearchSingle()
        {
            string busca = Request.Form["Busca"] ?? "";

            var tipoDeEmprestimo = _context.TipoEmprestimos.Where(q => (q.Ativo && !q.Excluido));

            if (!string.IsNullOrWhiteSpace(busca))
                tipoDeEmprestimo = tipoDeEmprestimo.Where(t => SqlMethods.Like(t.Descricao, busca.MakeLike()));

            return PartialView(new PagedList<TipoEmprestimo>(tipoDeEmprestimo.OrderBy(q => q.Descricao), true));
        }

        public JsonResult _Suggest()
        {
            var term = Request.QueryString["term"] ?? string.Empty;

            return Json(TipoEmprestimoBLL.Suggest(term).Select(a => new { id = a.Id, Text = a.Descricao }), JsonRequestBehavior.AllowGet);
        }
    }
}
