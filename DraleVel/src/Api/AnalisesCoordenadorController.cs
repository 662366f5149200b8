/*
 * Web API actions that save a coordinator's note on a proposal, return it for display and send the
 * proposal back with a history entry. Every action works through the injected context. Both
 * writing actions stamp their rows with the timestamp the controller captured when it was built.
 * Lookups that must find a row use First, so a missing id fails the request.
 */
using System;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using ParceiroRural.Domain.AnalisesCoordenador;
using ParceiroRural.Domain.AnalisesCoordenador.Validations;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    [RoutePrefix("api/AnalisesCoordenador/{id?}")]
    public sealed class AnalisesCoordenadorController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IDevolucaoParaSureg _devolucaoParaSureg;
        /// <summary>
        /// Captured once per controller instance, so the analysis date and the history date written
        /// in the same request share one value.
        /// </summary>
        private readonly DateTime _data = DateTime.Now;

        public AnalisesCoordenadorController(IParceiroRuralContext context, IDevolucaoParaSureg devolucaoParaSureg)
        {
            _context = context;
            _devolucaoParaSureg = devolucaoParaSureg;
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] AnaliseCoordenadorViewModel viewModel)
        {
            // Finds the proposal whose Id equals viewModel.IdAnaliseSureg; First throws when none
            // matches, so an unknown id never saves. The proposal's Id and Versao then fill the
            // new analysis.
            var proposta = _context.Propostas.First(q => q.Id == viewModel.IdAnaliseSureg);
            var analiseCoordenador = new AnaliseCoordenador
            {
                IdAnaliseSureg = proposta.Id,
                Versao = proposta.Versao,
                IdColaborador = this.Usuario.Id,
                DataCriacao = _data,
                Observacao = viewModel.Observacao
            };

            // Without an identifier expression, EF's AddOrUpdate matches on the primary key, so
            // posting again with the same key replaces the stored author, date and note instead of
            // adding a row.
            _context.AnalisesCoordenador.AddOrUpdate(analiseCoordenador);
            _context.SaveChanges();

            return Success();
        }

        [HttpGet]
        [Route("~/api/AnalisesCoordenador/DevolverParaSureg/{id}")]
        public IHttpActionResult DevolverParaSureg(int id)
        {
            var analiseCoordenador = _context.AnalisesCoordenador.First(q => q.IdAnaliseSureg == id);
            var usuario = _context.Usuarios.First(q => q.Id == Usuario.Id);

            // The check gets the stored analysis and the current user reloaded from the database;
            // on failure the method returns before anything is sent back or saved.
            var validation = new PodeDevolverParaSureg(analiseCoordenador, usuario)
                .ValidateStopWhenError();

            if (!validation.IsValid)
            {
                return Error(validation.Message);
            }

            // Devolver runs first, but the history row and the analysis are committed only by the
            // SaveChanges below.
            _devolucaoParaSureg.Devolver(id);
            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.RetornoDoCoordenador
            });

            _context.AnalisesCoordenador.AddOrUpdate(analiseCoordenador);
            _context.SaveChanges();

            return Success("A proposta foi encaminhada para a célula analista/sede com sucesso!");
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            var entity = _context.AnalisesCoordenador.FirstOrDefault(q => q.IdAnaliseSureg == id);

            // With no stored analysis, an unsaved one carrying only the id is returned, so the
            // client gets default fields instead of an error.
            if (entity == null)
            {
                entity = new AnaliseCoordenador { IdAnaliseSureg = id };
            }

            var viewModel = new
            {
                entity.IdAnaliseSureg,
                entity.Versao,
                entity.IdColaborador,
                entity.DataCriacao,
                entity.Observacao
            };

            return Success(viewModel);
        }
    }
}
