using ParceiroRural.Domain.Relatorios;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeColaboradoresController : BaseController
    {
        private readonly IRelatorioDeColaboradores _relatorio;

        public RelatorioDeColaboradoresController(IRelatorioDeColaboradores relatorio)
        {
            _relatorio = relatorio;
        }

        public ActionResult Index()
        {
            return ExcelFile(_relatorio.Gerar(), "Colaboradores.xlsx");
        }
    }
}
