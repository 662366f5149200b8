/*
 * Three GET actions move a proposal through the BNDES second GOP analysis stage. One returns it to
 * the agency for adjustment, one forwards it back into second analysis, and one finishes the
 * pre-formalistic step. Each loads the proposal and the logged-in user, runs a validation that
 * stops at the first error, and sets a new status. It then adds a history entry with the matching
 * action and commits both with one SaveChanges. Only DevolverParaAgencia sends an email, after the
 * save.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/SegundasAnalisesNaGopBndes/{id?}")]
    public sealed class SegundasAnalisesNaGopBndesController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IEnviadorDeEmail _enviadorDeEmail;
        public SegundasAnalisesNaGopBndesController(
            IParceiroRuralContext context, 
            IEnviadorDeEmail enviadorDeEmail)
        {
            _context = context;
            _enviadorDeEmail = enviadorDeEmail;
        }

        [HttpGet]
        [Route("~/api/SegundasAnalisesNaGopBndes/DevolverParaAgencia/{id?}")]
        public IHttpActionResult DevolverParaAgencia(int id)
        {
            // First throws when the proposal or the logged-in user is not found, so these cases
            // surface as exceptions rather than as an Error result.
            var proposta = _context.Propostas.First(q => q.Id == id);
            var usuario = _context.Usuarios.First(q => q.Id == Usuario.Id);

            // DevolverParaAgencia and EnviarParaAguardandoLiberacao share this validation, while
            // EncaminharParaAnalise uses the Ajuste variant, pairing with the adjustment status
            // set here.
            var validation = new PodeAcessarSegundaAnaliseNaGopBndes(proposta, usuario).ValidateStopWhenError();
            if (!validation.IsValid)
            {
                return Error(validation.Message);
            }

            // The history entry records the same step as the new status, and both are written by
            // the single SaveChanges below.
            proposta.Status = StatusDaProposta.BndesSegundaAnaliseNaGopSolicitacaoDeAjuste;
            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = DateTime.Now,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.BndesSegundaAnaliseNaGopSolicitacaoDeAjuste
            });
            _context.SaveChanges();

            // The email goes out only after the save succeeds, so a failed save sends nothing,
            // while an email failure comes after the status is already stored.
            _enviadorDeEmail.DevolverParaAgenciaAjustarAnalisesDaGop(proposta);

            return Success("A proposta foi devolvida para agência!");
        }

        [HttpGet]
        [Route("~/api/SegundasAnalisesNaGopBndes/EncaminharParaAnalise/{id?}")]
        public IHttpActionResult EncaminharParaAnalise(int id)
        {
            var proposta = _context.Propostas.First(q => q.Id == id);
            var usuario = _context.Usuarios.First(q => q.Id == Usuario.Id);

            var validation = new PodeAcessarSegundaAnaliseNaGopBndesAjuste(proposta, usuario).ValidateStopWhenError();
            if (!validation.IsValid)
            {
                return Error(validation.Message);
            }

            // Moves the proposal back into second analysis; unlike the return to the agency, no
            // email is sent on this path.
            proposta.Status = StatusDaProposta.BndesSegundaAnaliseNaGop;
            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = DateTime.Now,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.BndesSegundaAnaliseNaGop
            });
            _context.SaveChanges();

            return Success("A proposta foi encaminhada para 2ª análise na GOP!");
        }

        [HttpGet]
        [Route("~/api/SegundasAnalisesNaGopBndes/EnviarParaAguardandoLiberacao/{id?}")]
        public IHttpActionResult EnviarParaAguardandoLiberacao(int id)
        {
            var proposta = _context.Propostas.First(q => q.Id == id);
            var usuario = _context.Usuarios.First(q => q.Id == Usuario.Id);

            var validation = new PodeAcessarSegundaAnaliseNaGopBndes(proposta, usuario).ValidateStopWhenError();
            if (!validation.IsValid)
            {
                return Error(validation.Message);
            }

            // The status set is PreFormalisticaFinalizada, which is what the success message
            // reports.
            proposta.Status = StatusDaProposta.PreFormalisticaFinalizada;
            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = DateTime.Now,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PreFormalisticaFinalizada
            });
            _context.SaveChanges();

            return Success("Pré formalística finalizada!");
        }
    }
}
