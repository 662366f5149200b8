using System;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using IronBug.DomainValidation;

namespace DraleVel.Controllers
{
    public sealed class ConferenciaDossieDigitalController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public ConferenciaDossieDigitalController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index(int id)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == id);
            var usu = _context.Usuarios.Find(Usuario.Id);

            // The cell opens the dossier the branch finished, which puts it in checking.
            if (proposta?.Status == StatusDaProposta.DossieFinalizadoPelaAgencia && (usu.EhResponsavelPelaFormalizacao() || usu.EhAdministrador()))
            {
                proposta.Status = StatusDaProposta.ConferenciaDoDossieDigital;
                _context.Historicos.Add(new Historico { IdProposta = id, Data = DateTime.Now, IdUsuario = Usuario.Id, AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaConferenciaDoDossieDigital });
                _context.SaveChanges();
            }

            // Checks run in order and stop at the first failure, so Message holds only that error.
            // The validator receives proposta even when no proposal matched the id and it is null.
            ValidationResult resultValidation = new PodeConferirDossieDigital(proposta, usu).ValidateStopWhenError();
            if (resultValidation.IsValid)
            {
                return View(proposta);
            }
            else
            {
                // The message is set before redirecting so the dashboard can show it after the
                // round trip.
                MensagemDeErro(resultValidation.Message);
                return RedirectToAction("Index", "Dashboard");
            }
        }
    }
}
