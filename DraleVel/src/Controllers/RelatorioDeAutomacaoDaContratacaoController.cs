using ParceiroRural.Domain.Relatorios;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeAutomacaoDaContratacaoController : BaseController
    {
        private readonly IRelatorioDeAutomacaoDaContratacao _relatorio;

        public RelatorioDeAutomacaoDaContratacaoController(IRelatorioDeAutomacaoDaContratacao relatorio)
        {
            _relatorio = relatorio;
        }

        public ActionResult Index()
        {
            return ExcelFile(_relatorio.Gerar(null), "Automação da contratação.xlsx");
        }
    }
}
