/*
 * Removes the link between an attachment and a revenda through the LINQ to SQL data context, on
 * top of the generic PrivatraController behavior.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DraleVel.Api;
using TelroZa.Context;
using TelroZa.BLL;
using IronBug.Mappers;
namespace DraleVel.Controllers
{
    public sealed class RevendaAnexoController : PrivatraController<RevendaAnexo>
    {
        private readonly ParceiroRuralDataContext _context;

        public RevendaAnexoController(ParceiroRuralDataContext context)
        {
            _context = context;
        }

        public ActionResult AjaxRemover(int idAnexo, int idRevenda)
        {
            RevendaAnexo revendaAnexo = _context.RevendaAnexos.FirstOrDefault(q => q.IdAnexo == idAnexo && q.IdRevenda == idRevenda );
            // The link is found by both ids. If none exists, nothing is deleted and the same
            // Json() response is still returned.
            if (revendaAnexo != null)
            {
                _context.RevendaAnexos.DeleteOnSubmit(revendaAnexo);
                _context.SubmitChanges();
            }

            return Json();
        }



    }

}
