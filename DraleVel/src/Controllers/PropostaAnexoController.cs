/*
 * Removes or adds proposal attachments through PropostaAnexoBLL and answers each request with
 * Json().
 */
using System.Web.Mvc;
using TelroZa.BLL;
using TelroZa.Context;

using System.Web;
using PrivatraUtil3;

namespace DraleVel.Controllers
{
    public sealed class PropostaAnexoController : PrivatraController<PropostaAnexo>
    {
        public ActionResult _Remover()
        {
            // The attachment id is wrapped in a one-element array for Excluir.
            int IdAnexo = IntHelper.ToInt32(Request.Form["IdAnexo"]);
            PropostaAnexoBLL.Excluir(IntHelper.ToInt32(Request.Form["IdProposta"]), new int[] { IdAnexo });
            return Json();
        }

        public override ActionResult _Add(PropostaAnexo t)
        {
            // Blocks until saving finishes, so Json() replies only afterwards.
            System.Threading.Tasks.Task.WaitAll(PropostaAnexoBLL.Salvar(t));

            return Json();
        }
    }
}
