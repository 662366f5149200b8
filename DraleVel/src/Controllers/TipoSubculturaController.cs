/*
 * Extends the generic PrivatraController for subcultures with a dialog form, a per-culture list, a
 * filtered paged search and a save that goes through TipoSubculturaBLL.
 */
using System.Linq;
using System.Web.Mvc;
using DraleVel.Api;
using TelroZa.Context;
using TelroZa.BLL;
using PrivatraUtil3;
namespace DraleVel.Controllers
{
    public sealed class TipoSubculturaController : PrivatraController<TipoSubcultura>
    {
        private readonly ParceiroRuralDataContext _context;

        public TipoSubculturaController(ParceiroRuralDataContext context)
        {
            _context = context;
        }

        public ActionResult DialogForm()
        {
            return View();
        }

        public ActionResult _Listar(int id)
        {

            return View(TipoSubculturaBLL.ListarPorTipoCultura(id));
        }

        public override ActionResult _SearchSingle()
        {
            var busca = Request.Form["Busca"] ?? "";
            // The culture filter applies only when the posted IdTipoCultura yields a value.
            // Otherwise subcultures of every active culture are searched.
            int? idTipoCultura = Request.Form["IdTipoCultura"].To<int?>(); ;
            // Subcultures whose parent culture is inactive are always excluded.
            var strings = _context.TipoSubculturas.Where(t => t.TipoCultura.Ativo);
            if (idTipoCultura != null)
            {
                strings = strings.Where(q => q.IdTipoCultura == idTipoCultura);
            }
            if (!busca.IsNullOrEmpty())
            {
                // The term is matched against both the subculture and its culture description, so
                // searching a culture name lists all its subcultures.
                busca = busca.MakeLike();
                strings = strings
                    .Where(t => t.Descricao.Like(busca) || t.TipoCultura.Descricao.Like(busca));
            }
            var data = strings.OrderBy(d => d.Descricao);


            return PartialView(new PagedList<TipoSubcultura>(data, true));
        }

        public override ActionResult _Add(TipoSubcultura t)
        {
            TipoSubculturaBLL.Salvar(t);

            // Returns an empty result, so the caller gets no body after saving.
            return new EmptyResult();
        }
    }
}
