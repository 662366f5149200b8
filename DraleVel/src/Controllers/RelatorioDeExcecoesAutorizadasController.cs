using IronBug.DomainValidation;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Relatorios;
using IronBug.Security;
using System.Web;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeExcecoesAutorizadasController : BaseController
    {
        private readonly IRelatorioDeExcecoesAutorizadas _relatorio;

        public RelatorioDeExcecoesAutorizadasController(IRelatorioDeExcecoesAutorizadas relatorio)
        {
            _relatorio = relatorio;
        }

        public ActionResult Index()
        {
            return ExcelFile(_relatorio.Gerar(SessionUser.Id), "Exceções autorizadas.xlsx");
        }
    }
}
