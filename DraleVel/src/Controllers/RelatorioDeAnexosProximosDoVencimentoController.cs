/*
 * Builds a spreadsheet of attachments close to expiry for the signed-in user and returns it as a
 * download.
 */
using ParceiroRural.Domain.Relatorios;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeAnexosProximosDoVencimentoController : BaseController
    {
        private readonly IRelatorioDeAnexosProximosDoVencimentoParaUsuarioLogado _relatorio;

        public RelatorioDeAnexosProximosDoVencimentoController(IRelatorioDeAnexosProximosDoVencimentoParaUsuarioLogado relatorio)
        {
            _relatorio = relatorio;
        }

        public ActionResult Index()
        {
            // The report is scoped by the id of the session user.
            var workbook = _relatorio.Gerar(SessionUser.Id);

            return ExcelFile(workbook, "Anexos próximos de vencimento.xlsx");
        }
    }
}
