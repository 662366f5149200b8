/*
 * Web API endpoints for a proposal's technical analysis. Saving is handed to an injected saver
 * along with the current user id. Reading returns the stored analysis or, when none exists yet, a
 * view model built from the proposal itself. Returning a proposal to its creator first validates
 * it against the attachment listing services. It then calls the return service, adds a Historico
 * entry, sets the status to EdicaoDevolvidoPeloTecnico and commits everything in one SaveChanges.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.AnalisesTecnica.Validations;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.ViewModels;
using IronBug.Helpers;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Http;
using ParceiroRural.Domain.Anexos;

namespace DraleVel.Api
{
    /// <summary>
    /// The optional id segment lets Save post to the bare prefix while Get binds the proposal id
    /// from the same route.
    /// </summary>
    [RoutePrefix("api/AnalisesTecnicas/{id?}")]
    public sealed class AnalisesTecnicasController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeAnaliseTecnica _salvadorDeAnaliseTecnica;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        private readonly IListadorDeAnexos _listadorDeAnexos;
        private readonly IDevolucaoParaCriador _devolucaoParaCriador;

        public AnalisesTecnicasController(
            IParceiroRuralContext context
            , ISalvadorDeAnaliseTecnica salvadorDeAnaliseTecnica
            , IDevolucaoParaCriador devolucaoParaCriador
            , IListadorDeAnexos listadorDeAnexos
            , IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
        {
            _context = context;
            _salvadorDeAnaliseTecnica = salvadorDeAnaliseTecnica;
            _devolucaoParaCriador = devolucaoParaCriador;
            _listadorDeAnexos = listadorDeAnexos;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody]AnaliseTecnicaViewModel viewModel)
        {
            _salvadorDeAnaliseTecnica.Salvar(viewModel, Usuario.Id);
            return Ok();
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            // Read-only query, hence AsNoTracking. The analysis is matched by IdProposta, so id
            // here is a proposal id, not an analysis id.
            var analise = _context.AnalisesTecnicas
                                  .AsNoTracking()
                                  .Include(q => q.Proposta.DadosDaProposta)
                                  .Include(q => q.Proposta.TecnicoAgronomo)
                                  .FirstOrDefault(q => q.IdProposta == id);

            if (analise is null)
            {
                // First throws if neither an analysis nor a proposal exists for the id.
                var proposta = _context.Propostas
                                       .AsNoTracking()
                                       .Include(q => q.TecnicoAgronomo)
                                       .First(q => q.Id == id);
                return Ok(proposta.ToAnaliseTecnicaViewModel());
            }

            return Ok(analise.ToViewModel());
        }

        [HttpPost]
        [Route("~/api/AnalisesTecnicas/DevolverParaCriador/{id}")]
        public IHttpActionResult DevolverParaCriador(int id)
        {
            var proposta = _context.Propostas.First(q => q.Id == id);
            var data = DateTime.Now;
            // The validator receives both attachment listers. On failure its message goes through
            // Nl2Br before being returned, and the proposal is left unchanged.
            var result = new PodeDevolverParaCriador(proposta, _listadorDeAnexos, _listadorDeAnexosNecessarios).ValidateStopWhenError();
            if (!result.IsValid)
            {
                return Error(result.Message.Nl2Br());
            }
            // Devolver runs before the history entry and status are staged. SaveChanges below
            // commits the history entry and the new status together.
            _devolucaoParaCriador.Devolver(proposta);
            _context.Historicos.Add(new Historico { IdProposta = id, Data = data, IdUsuario = Usuario.Id, AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaOCriador });
            proposta.Status = StatusDaProposta.EdicaoDevolvidoPeloTecnico;
            _context.SaveChanges();
            return Success("A proposta foi devolvida para Gerente / Criador com sucesso!");
        }
    }
}
