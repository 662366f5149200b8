using System;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.ViewModels;
using DraleVel.Services;

namespace DraleVel.Api
{
    /// <summary>
    /// Web API endpoints for the digital dossier check: saving reviewers' opinions on attachments,
    /// sending a proposal back to the branch, and finalizing it.
    /// </summary>
    public sealed class ConferenciasDossieDigitalController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeParecerDoAnexoDoDossieDigital _salvadorDeParecerDoAnexoDoDossieDigital;
        private readonly SessionService _sessionService;

        public ConferenciasDossieDigitalController(IParceiroRuralContext context, ISalvadorDeParecerDoAnexoDoDossieDigital salvadorDeParecerDoAnexoDoDossieDigital, SessionService sessionService)
        {
            _context = context;
            _salvadorDeParecerDoAnexoDoDossieDigital = salvadorDeParecerDoAnexoDoDossieDigital;
            _sessionService = sessionService;
        }

        [HttpPost]
        [Route("~/api/ConferenciasDossieDigital/SalvarAnalise")]
        public IHttpActionResult SalvarAnalise([FromBody] ParecerDoAnexoDoDossieViewModel[] viewModel)
        {
            // Mapping happens outside the try block, so a mapping failure is not turned into an
            // Error response here.
            var pareceresDoAnexoDoDossie = AutoMapperHelper.Map<ParecerDoAnexoDoDossieViewModel[]>(viewModel)
                .To<ParecerDoAnexoDoDossie[]>();

            try
            {
                // The saving user is always the session user, never a value from the request body.
                _salvadorDeParecerDoAnexoDoDossieDigital.Salvar(pareceresDoAnexoDoDossie, _sessionService.Usuario.Id);
            }
            catch (Exception ex)
            {
                return Error(ex);
            }

            return Success("Conferência salva com sucesso");
        }

        [HttpGet]
        [Route("~/api/ConferenciasDossieDigital/DevolverParaAgencia/{id}")]
        public IHttpActionResult DevolverParaAgencia(int id)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == id);
            var usuario = _context.Usuarios.Find(_sessionService.Usuario.Id);

            // Validation runs before any change, so a rejected request writes neither history nor
            // status.
            var resultado = new PodeDevolverDossieDigital(proposta, usuario).ValidateStopWhenError();

            if (!resultado.IsValid)
            {
                return Error(resultado.Message);
            }

            // Returning to the branch and finalizing share one path, so both always log a history
            // entry before the status changes.
            return AtualizarProposta(proposta, StatusDaProposta.AguardandoAjusteDoDossieDigital, "Encaminhado para aguardando ajuste do dossiê digital");
        }

        [HttpGet]
        [Route("~/api/ConferenciasDossieDigital/Finalizar/{id}")]
        public IHttpActionResult Finalizar(int id)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == id);
            var usuario = _context.Usuarios.Find(_sessionService.Usuario.Id);

            var resultado = new PodeFinalizarProposta(proposta, usuario).ValidateStopWhenError();

            if (!resultado.IsValid)
            {
                return Error(resultado.Message);
            }

            return AtualizarProposta(proposta, StatusDaProposta.Finalizado, "Proposta finalizada");
        }

        /// <summary>
        /// The history entry and the new status are saved in one SaveChanges call, so they persist
        /// together. Callers must pass a proposal already checked by a validator; the proposal is
        /// dereferenced here without a null check.
        /// </summary>
        private IHttpActionResult AtualizarProposta(Proposta proposta, StatusDaProposta status, string mensagem)
        {
            _context.Historicos.Add(new ParceiroRural.Domain.Historicos.Historico
            {
                IdProposta = proposta.Id,
                Data = DateTime.Now,
                IdUsuario = _sessionService.Usuario.Id,
                AcaoDaProposta = RecuperarAcaoDaProposta(status)
            });
            proposta.Status = status;
            _context.SaveChanges();

            return Success(mensagem);
        }

        /// <summary>
        /// Maps a target status to the history action. Only the two statuses set by this controller
        /// have their own action; any other status is logged as Nenhuma.
        /// </summary>
        private static ParceiroRural.Domain.Propostas.Enums.AcaoDaProposta RecuperarAcaoDaProposta(ParceiroRural.Domain.Propostas.Enums.StatusDaProposta status)
        {
            switch (status)
            {
                case ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.Finalizado:
                    return ParceiroRural.Domain.Propostas.Enums.AcaoDaProposta.PropostaFinalizada;
                case ParceiroRural.Domain.Propostas.Enums.StatusDaProposta.AguardandoAjusteDoDossieDigital:
                    return ParceiroRural.Domain.Propostas.Enums.AcaoDaProposta.PropostaEncaminhadaParaAjusteDoDossieDigital;
                default:
                    return ParceiroRural.Domain.Propostas.Enums.AcaoDaProposta.Nenhuma;
            }
        }
    }
}
