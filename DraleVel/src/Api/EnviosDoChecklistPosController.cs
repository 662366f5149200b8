using IronBug.Mappers;
using DraleVel.Services;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Web.Http;

namespace DraleVel.Api
{
    public sealed class EnviosDoChecklistPosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly SessionService _sessionService;

        public EnviosDoChecklistPosController(IParceiroRuralContext context, SessionService sessionService)
        {
            _context = context;
            _sessionService = sessionService;
        }

        [HttpGet]
        [Route("~/api/EnviosDoChecklistPos/EncaminharParaAnaliseDeLiberacao/{id}")]
        public IHttpActionResult EncaminharParaAnaliseDeLiberacao(int id)
        {
            var proposta = _context.Propostas.Find(id);

            if (proposta == null)
                return Error("Essa proposta não existe");

            if (proposta.Status != StatusDaProposta.AguardandoEnvioDoChecklist)
                return Error("Essa proposta não está aguardando envio do checklist pós");

            _context.Historicos.Add(new Historico() { IdProposta = id, Data = DateTime.Now, IdUsuario = _sessionService.Usuario.Id, AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAnaliseDeLiberacao });

            proposta.Status = StatusDaProposta.AnaliseDeLiberacao;

            _context.SaveChanges();

            return Success("Encaminhado para análise de liberação!");
        }
    }
}
