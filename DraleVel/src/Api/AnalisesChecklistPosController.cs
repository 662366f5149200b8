/*
 * Two Web API actions move a proposal out of AnaliseDeLiberacao, either back to waiting for the
 * checklist or on to analysed and awaiting the GOP. Both go through AtualizarProposta. That method
 * rejects missing proposals and proposals whose status is not in the allowed list. Otherwise it
 * adds a Historico entry, with the action derived from the target status, sets the new status and
 * saves.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Web.Http;
using DraleVel.Services;

namespace DraleVel.Api
{
    public sealed class AnalisesChecklistPosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly SessionService _sessionService;

        public AnalisesChecklistPosController(IParceiroRuralContext context, SessionService sessionService)
        {
            _context = context;
            _sessionService = sessionService;
        }

        [HttpGet]
        [Route("~/api/AnalisesChecklistPos/DevolverParaAgencia/{id}")]
        public IHttpActionResult DevolverParaAgencia(int id)
        {
            var statusValidos = new[] { StatusDaProposta.AnaliseDeLiberacao };
            return AtualizarProposta(id, StatusDaProposta.AguardandoEnvioDoChecklist, "Devolvido para a agência", statusValidos, "Essa proposta não está em análise de liberação");
        }

        [HttpGet]
        [Route("~/api/AnalisesChecklistPos/Analisado/{id}")]
        public IHttpActionResult Analisado(int id)
        {
            var statusValidos = new[] { StatusDaProposta.AnaliseDeLiberacao };
            return AtualizarProposta(id, StatusDaProposta.AnalisadoEAguardandoEnvioAGop, "Marcado como analisado e aguardando envio a GOP", statusValidos, "Essa proposta não está em análise de liberação");
        }

        private IHttpActionResult AtualizarProposta(int id, StatusDaProposta status, string mensagem, StatusDaProposta[] statusValidos, string mensagemDeErro)
        {
            // Find returns null for an unknown id, which this method turns into an Error result
            // rather than an exception.
            var proposta = _context.Propostas.Find(id);
            if (proposta == null)
            {
                return Error("Essa proposta não existe");
            }
            // For example, a proposal already in AguardandoEnvioDoChecklist fails this check on
            // both endpoints and gets mensagemDeErro back.
            if (!statusValidos.Contains(proposta.Status))
            {
                return Error(mensagemDeErro);
            }
            _context.Historicos.Add(new Historico
            {
                IdProposta = id
                , Data = DateTime.Now
                , IdUsuario = _sessionService.Usuario.Id
                , AcaoDaProposta = RecuperarAcaoDaProposta(status)
            });
            proposta.Status = status;
            _context.SaveChanges();
            return Success(mensagem);
        }

        /// <summary>
        /// Maps only the two target statuses used by this controller. Any other status yields
        /// AcaoDaProposta.Nenhuma.
        /// </summary>
        private static AcaoDaProposta RecuperarAcaoDaProposta(StatusDaProposta status)
        {
            switch (status)
            {
                case StatusDaProposta.AguardandoEnvioDoChecklist:
                    return AcaoDaProposta.PropostaEncaminhadaParaAguardandoEnvioDoChecklist;
                case StatusDaProposta.AnalisadoEAguardandoEnvioAGop:
                    return AcaoDaProposta.PropostaEncaminhadaParaAnalisadoEAguardandoEnvioAGop;
            }
            return AcaoDaProposta.Nenhuma;
        }
    }
}
