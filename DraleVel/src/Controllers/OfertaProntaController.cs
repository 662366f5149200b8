using IronBug.DomainValidation;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class OfertaProntaController : BaseController
    {
        readonly IParceiroRuralContext _context;

        public OfertaProntaController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Solicitar(int id)
        {
            var proposta = _context.Propostas.Find(id);
            // Loads the full user entity by the id of the signed-in user, for the role checks.
            var usuario = _context.Usuarios.Find(Usuario.Id);
            // Stops at the first failing rule, so only one message reaches the user.
            var resultado = new PodeSolicitarOfertaPronta(proposta, usuario).ValidateStopWhenError();

            if (!resultado.IsValid)
            {
                MensagemDeErro(resultado.Message);
                return RedirectToAction("Index", "Dashboard");
            }

            return View(proposta);
        }
        public ActionResult Index(int id)
        {
            var proposta = _context.Propostas.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // Every path of the switch below either replaces this result or returns, so this empty
            // result is never the one tested.
            var resultado = new ValidationResult();
            // Only these two statuses lead to the offer screen: awaiting Sureg portfolio approval
            // uses the regional check, awaiting branch-manager request uses the branch check. Any
            // other status returns to the dashboard before any check runs.
            switch (proposta.Status)
            {
                case StatusDaProposta.OfertaProntaComAnexosPendentesNaSureg:
                    resultado = new PodeAcessarOfertaProntaSureg(proposta, usuario).ValidateStopWhenError();
                    break;
                case StatusDaProposta.OfertaProntaComAnexoPendenteNaAgencia:
                    resultado = new PodeAcessarOfertaProntaAgencia(proposta, usuario).ValidateStopWhenError();
                    break;
                default:
                    MensagemDeErro("A situação atual da proposta não permite acessar a oferta pronta.");
                    return RedirectToAction("Index", "Dashboard");
            }

            if (!resultado.IsValid)
            {
                MensagemDeErro(resultado.Message);
                return RedirectToAction("Index", "Dashboard");
            }

            return View(proposta);
        }
    }
}
