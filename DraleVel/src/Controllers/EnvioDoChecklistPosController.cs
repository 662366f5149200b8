using System.Web.Mvc;
using IronBug.Helpers;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.RecursosLiberados.Enums;

namespace DraleVel.Controllers
{
    public sealed class EnvioDoChecklistPosController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public EnvioDoChecklistPosController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index(int id)
        {
            var proposta = _context.Propostas.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            var validacao = new PodeAcessarEnvioDoChecklistPost(proposta, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                MensagemDeErro(validacao.Message);
                return RedirectToAction("Index", "Dashboard");
            }

            var statusDoAnexoDoRecursoLiberado = EnumHelper.ToViewModel<StatusDoAnexoDoRecursoLiberado>();
            var localDeUso = EnumHelper.ToViewModel<LocalDeUso>();

            ViewBag.Json = new
            {
                idDaProposta = proposta.Id,
                idDoUsuario = usuario.Id,
                statusDoAnexoDoRecursoLiberado,
                localDeUso
            };

            return View(proposta);
        }
    }
}
