using System.Web.Mvc;
using TelroZa.BLL;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Controllers
{
    // Essa controller serve para controlar os anexos da analise da célula de digitação.
    public sealed class AnaliseCelulaDigitacaoAnexoController : PrivatraController<AnaliseCelulaDigitacaoAnexo>
    {
        public ActionResult _Remover()
        {
            var idAnexo = IntHelper.ToInt32(base.Request.Form["IdAnexo"]);

            AnaliseCelulaDigitacaoAnexoBLL.Excluir(IntHelper.ToInt32(base.Request.Form["IdAnaliseCelulaDigitacao"]), new int[] { idAnexo });

            return Json();
        }
    }
}
