using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas.Validations;

namespace DraleVel.Controllers
{
    public sealed class EnvioDoDossieDigitalController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public EnvioDoDossieDigitalController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index(int id)
        {
            var proposta = _context.Propostas.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            var validacao = new PodeAcessarEnvioDoDossieDigital(proposta, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                MensagemDeErro(validacao.Message);
                return RedirectToAction("Index", "Dashboard");
            }

            return View(proposta);
        }
    }
}
