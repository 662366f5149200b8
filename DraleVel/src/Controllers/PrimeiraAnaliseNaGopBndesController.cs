using IronBug.DomainValidation;
using IronBug.Security;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Validations;
using System.Linq;
using System.Transactions;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class PrimeiraAnaliseNaGopBndesController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public PrimeiraAnaliseNaGopBndesController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index(int id)
        {
            var proposta = _context.Propostas.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            ValidationResult result = new PodeAcessarPrimeiraAnaliseNaGopBndes(proposta, usuario).ValidateStopWhenError();

            if (result.IsValid)
            {
                return View(proposta);
            }

            MensagemDeErro(result.Message);
            return RedirecionarParaDashboard();
        }

        public ActionResult Ajuste(int id)
        {
            var proposta = _context.Propostas.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            ValidationResult result = new PodeAcessarPrimeiraAnaliseNaGopBndesAjuste(proposta, usuario).ValidateStopWhenError();

            if (result.IsValid)
            {
                Historico historico = _context.Historicos
                                              .OrderByDescending(q => q.Data)
                                              .First(q => q.IdProposta == id
                                                          && q.Tipo == TipoDeHistorico.AcaoDaProposta
                                                          && q.Status == 43);
                ViewBag.Historico = historico.Data;

                return View(proposta);
            }

            MensagemDeErro(result.Message);
            return RedirectToAction(nameof(DashboardController.Index), "Dashboard");
        }
    }
}
