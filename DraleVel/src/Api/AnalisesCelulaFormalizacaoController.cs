/*
 * Web API endpoints that move a proposal through the formalization cell stages. They release and
 * finalize a kit through injected services, save formalization document attachments, and change
 * proposal status. Each status-changing action loads the proposal, may run a validation object
 * whose failure message is returned as an error, sets Status and DataDoUltimoStatus, adds a
 * Historico row and then calls SaveChanges once. Saving attachments first marks outdated
 * attachment links as historical, then hands the new attachments to the attachment saver. If
 * anything fails, it reverts those flags and logs the affected ids.
 */
using IronBug.Mappers;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnalisesCelulaFormalizacao;
using ParceiroRural.Domain.AnalisesCelulaFormalizacao.Models;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Logs;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using DraleVel.Services;

namespace DraleVel.Api
{
    public sealed class AnalisesCelulaFormalizacaoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ILiberadorDeKit _liberadorDeKit;
        private readonly IFinalizadorDeKit _finalizadorDeKit;
        private readonly IEnviadorDeEmail _enviadorDeEmail;
        private readonly IGeradorDeLog _geradorDeLog;
        private readonly SessionService _sessionService;
        private readonly ISalvadorDeAnexos _salvadorDeAnexos;
        /// <summary>
        /// Captured once in the constructor, so every status change and history entry made through
        /// this instance shares one timestamp.
        /// </summary>
        private readonly DateTime _data;

        public AnalisesCelulaFormalizacaoController(IParceiroRuralContext context
        , ILiberadorDeKit liberadorDeKit
        , IFinalizadorDeKit finalizadorDeKit
        , SessionService sessionService
        , ISalvadorDeAnexos salvadorDeAnexos
        , IEnviadorDeEmail enviadorDeEmail
            , IGeradorDeLog geradorDeLog
            )
        {
            _context = context;
            _liberadorDeKit = liberadorDeKit;
            _finalizadorDeKit = finalizadorDeKit;
            _sessionService = sessionService;
            _salvadorDeAnexos = salvadorDeAnexos;
            _enviadorDeEmail = enviadorDeEmail;
            _geradorDeLog = geradorDeLog;
            _data = DateTime.Now;
        }

        [HttpPost]
        [Route("~/api/AnalisesCelulaFormalizacao/LiberarKit")]
        public IHttpActionResult LiberarKit(DadosParaLibrerarKit dados)
        {
            // The user id always comes from the session, so any IdUsuario sent by the client is
            // overwritten.
            dados.IdUsuario = _sessionService.Usuario.Id;
            try
            {
                _liberadorDeKit.Liberar(dados);
            }
            catch (Exception ex)
            {
                // Only LiberarKit wraps its service call this way; an exception thrown by
                // Finalizar below propagates out of the action instead of becoming an Error
                // result.
                return Error(ex);
            }
            return Success("Liberação do Kit da proposta realizada com sucesso!");
        }

        [HttpGet]
        [Route("~/api/AnalisesCelulaFormalizacao/Finalizar/{id}")]
        public IHttpActionResult Finalizar(int id)
        {
            _finalizadorDeKit.Finalizar(id, _sessionService.Usuario.Id);
            return Success("Kit finalizado com sucesso!");
        }

        [HttpPost]
        [Route("~/api/AnalisesCelulaFormalizacao/SalvarEnvioDeDocumentosDaFormalizacao")]
        public async Task<IHttpActionResult> SalvarEnvioDeDocumentosDaFormalizacao(AnexosViewModel viewModel)
        {
            // Loads the current non-historical links whose IdPreFormalisticaBndes matches the
            // request's IdProposta. For example, current links {1,2,3} and request anexos {2,4}
            // give idsAnexosDeHistorico {1,3}, so links 1 and 3 become historical.
            var anexoDocumentosDaFormalizacao = _context.DocumentosDaFormalizacaoAnexo.Where(q => q.IdPreFormalisticaBndes == viewModel.IdProposta && !q.Historico).ToList();
            var idsAnexosAtuais = anexoDocumentosDaFormalizacao.Select(q => q.IdAnexo);
            var idAnexos = viewModel.Anexos.Select(q => q.Id);
            var idsAnexosDeHistorico = idsAnexosAtuais.Except(idAnexos).ToList();
            // A deferred query over the already materialized list and id list, so the try loop and
            // the catch loop both enumerate the same tracked entities.
            var anexosParaHistorico = anexoDocumentosDaFormalizacao.Where(q => idsAnexosDeHistorico.Contains(q.IdAnexo));
            try
            {
                foreach (var anexo in anexosParaHistorico)
                {
                    anexo.Historico = true;
                    _context.DocumentosDaFormalizacaoAnexo.AddOrUpdate(anexo);
                }
                var anexos = viewModel.Anexos.Map().To<Anexo[]>();
                await _salvadorDeAnexos.SalvarAsync(anexos, viewModel.IdProposta, _sessionService.Usuario.Id);
                // The historical flags set above are written here, after the attachment saver has
                // completed.
                _context.SaveChanges();
            }
            catch (Exception ex)
            {
                // Resets the in-memory flags to false so that the SaveChanges below does not store
                // these links as historical after a failure.
                foreach (var anexo in anexosParaHistorico)
                {
                    anexo.Historico = false;
                }
                _geradorDeLog.Gerar("erro ao SalvarEnvioDeDocumentosDaFormalizacao com os idsAnexosDeHistorico: " + string.Join(",", idsAnexosDeHistorico));
                _context.SaveChanges();
                return Error(ex);
            }
            return Success("Anexos salvos com sucesso");
        }

        [HttpGet]
        [Route("~/api/AnalisesCelulaFormalizacao/EncaminharParaAguardandoEnvioDeDocumentosDaFormalizacao/{id}")]
        public IHttpActionResult EncaminharParaAguardandoEnvioDeDocumentosDaFormalizacao(int id)
        {
            // First throws when no proposal or user matches the id; nothing here catches it.
            var proposta = _context.Propostas.First(q => q.Id == id);
            var usuario = _context.Usuarios.First(q => q.Id == _sessionService.Usuario.Id);
            // If the validation object's rules fail, its Message is returned and nothing is
            // changed.
            var result = new PodeEncaminharParaAguardandoEnvioDeDocumentosDaFormalizacao(proposta, usuario).ValidateStopWhenError();
            if (!result.IsValid)
            {
                return Error(result.Message);
            }
            proposta.DataDoUltimoStatus = _data;
            proposta.Status = StatusDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao;
            // The history entry uses the base controller's Usuario.Id, not
            // _sessionService.Usuario.Id as LiberarKit and Finalizar do.
            _context.Historicos.Add(new Historico { IdProposta = id, Data = _data, IdUsuario = Usuario.Id, AcaoDaProposta = AcaoDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao });
            _context.SaveChanges();
            return Success("Proposta encaminhada para aguardando envio de documentos da formalização!");
        }

        [HttpGet]
        [Route("~/api/AnalisesCelulaFormalizacao/EncaminharParaAnaliseDeDocumentosDaFormalizacao/{id}")]
        public IHttpActionResult EncaminharParaAnaliseDeDocumentosDaFormalizacao(int id)
        {
            var proposta = _context.Propostas.First(q => q.Id == id);
            var usuario = _context.Usuarios.First(q => q.Id == _sessionService.Usuario.Id);
            // This transition is checked with the same rule object named for access to document
            // sending, not a rule specific to analysis.
            var result = new PodeAcessarEnvioDeDocumentosDaFormalizacao(proposta, usuario).ValidateStopWhenError();
            if (!result.IsValid)
            {
                return Error(result.Message);
            }
            proposta.DataDoUltimoStatus = _data;
            proposta.Status = StatusDaProposta.AnaliseDeDocumentosDaFormalizacao;
            _context.Historicos.Add(new Historico { IdProposta = id, Data = _data, IdUsuario = Usuario.Id, AcaoDaProposta = AcaoDaProposta.AnaliseDeDocumentosDaFormalizacao });
            _context.SaveChanges();
            return Success("Proposta encaminhada para análise de documentos da formalização!");
        }

        [HttpGet]
        [Route("~/api/AnalisesCelulaFormalizacao/DevolverParaAgencia/{id}")]
        public IHttpActionResult DevolverParaAgencia(int id)
        {
            // No validation runs here. The proposal goes back to the same status and history
            // action as EncaminharParaAguardandoEnvioDeDocumentosDaFormalizacao, whatever its
            // current status.
            var proposta = _context.Propostas.First(q => q.Id == id);
            proposta.DataDoUltimoStatus = _data;
            proposta.Status = StatusDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao;
            _context.Historicos.Add(new Historico { IdProposta = id, Data = _data, IdUsuario = Usuario.Id, AcaoDaProposta = AcaoDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao });
            _context.SaveChanges();
            // The email is sent only after SaveChanges, so the status change is already stored if
            // sending fails.
            _enviadorDeEmail.DevolverParaAgenciaReferenteAjustesParaFormalizacao(proposta);
            return Success("Proposta devolvida para agência");
        }

        [HttpGet]
        [Route("~/api/AnalisesCelulaFormalizacao/EncaminharParaSegundaAnaliseDaGop/{id}")]
        public IHttpActionResult EncaminharParaSegundaAnaliseDaGop(int id)
        {
            // No validation runs, so any proposal found by id can be moved to this status.
            var proposta = _context.Propostas.First(q => q.Id == id);
            proposta.DataDoUltimoStatus = _data;
            proposta.Status = StatusDaProposta.BndesSegundaAnaliseNaGop;
            _context.Historicos.Add(new Historico { IdProposta = id, Data = _data, IdUsuario = Usuario.Id, AcaoDaProposta = AcaoDaProposta.BndesSegundaAnaliseNaGop });
            _context.SaveChanges();
            return Success("Proposta encaminhada para segunda análise da GOP!");
        }
    }
}
