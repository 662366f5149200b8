using IronBug.Mappers;
using DraleVel.Services;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Esforcos;
using ParceiroRural.Domain.Esforcos.Enums;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    public sealed class EsforcosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly SessionService _sessionService;

        public EsforcosController(IParceiroRuralContext context, SessionService sessionService)
        {
            _context = context;
            _sessionService = sessionService;
        }

        [HttpGet]
        [Route("~/api/Esforcos/{id?}")]
        public IHttpActionResult Get(int id)
        {
            var usuario = _sessionService.Usuario;

            var esforco = _context.Esforcos.FirstOrDefault(q => q.IdProposta == id && q.IdUsuario == usuario.Id && q.DataFinal == null);

            if (esforco == null)
                return Success();

            return Map<EsforcoViewModel>(esforco);
        }

        [HttpPost]
        [Route("~/api/Esforcos/Play")]
        public IHttpActionResult Play(EsforcoViewModel viewModel)
        {
            var proposta = _context.Propostas.Find(viewModel.IdProposta);

            if (proposta == null)
                return Error("Essa proposta não existe");

            var usuario = _sessionService.Usuario;

            var esforco = viewModel.Map().To<Esforco>();

            esforco.IdUsuario = usuario.Id;
            esforco.DataInicial = DateTime.Now;
            esforco.Versao = proposta.AnaliseSureg?.Versao ?? 1;
            esforco.Local = LocalDoEsforco.AnaliseSureg;

            _context.Esforcos.Add(esforco);

            _context.SaveChanges();

            return Success();
        }

        [HttpGet]
        [Route("~/api/Esforcos/Pause/{idProposta}")]
        public IHttpActionResult Pause(int idProposta)
        {
            if (_context.Propostas.Find(idProposta) == null)
                return Error("Essa proposta não existe");

            var usuario = _sessionService.Usuario;

            var esforco = _context.Esforcos.FirstOrDefault(q => q.IdProposta == idProposta && q.IdUsuario == usuario.Id && q.DataFinal == null);

            if (esforco == null)
                return Error("Essa proposta não tem nenhuma tarefa iniciada");

            esforco.DataFinal = DateTime.Now;

            _context.SaveChanges();

            return Success();
        }
    }
}
