using IronBug.Mappers;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Http;
using DraleVel.Services;

namespace DraleVel.Api
{
    [RoutePrefix("api/RecursosLiberados/{id?}")]
    public sealed class RecursosLiberadosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeRecursoLiberado _salvador;
        private readonly ISalvadorDeParecerDoAnexoDoRecursoLiberado _salvadorDeParecerDoAnexoDoRecursoLiberado;
        private readonly SessionService _sessionService;

        public RecursosLiberadosController
        (
            IParceiroRuralContext context,
            ISalvadorDeRecursoLiberado salvador,
            ISalvadorDeParecerDoAnexoDoRecursoLiberado salvadorDeParecerDoAnexoDoRecursoLiberado,
            SessionService sessionService
        )
        {
            _context = context;
            _salvador = salvador;
            _salvadorDeParecerDoAnexoDoRecursoLiberado = salvadorDeParecerDoAnexoDoRecursoLiberado;
            _sessionService = sessionService;
        }


        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            var recursoLiberado = _context.RecursosLiberados.AsNoTracking()
                .Include(q => q.PareceresDoAnexoDoRecursoLiberado.Select(p => p.Colaborador.Usuario))
                .Include(q => q.HistoricosDoRecursoLiberado.Select(p => p.Colaborador.Usuario))
                .FirstOrDefault(q => q.IdProposta == id);

            if (recursoLiberado == null)
                return Success();

            return Success(new RecursoLiberadoViewModel
            {
                IdProposta = recursoLiberado.IdProposta,
                Prazo = recursoLiberado.Prazo,
                TotalDoProjeto = recursoLiberado.TotalDoProjeto,
                ValorLiberado = recursoLiberado.ValorLiberado,
                Data = recursoLiberado.Data,
                DataDeFinalizacao = recursoLiberado.DataDeFinalizacao,
                NumeroDaAplicacao = recursoLiberado.NumeroDaAplicacao,
                OperacaoFiname = recursoLiberado.OperacaoFiname,
                PareceresDoAnexoDoRecursoLiberado = recursoLiberado.PareceresDoAnexoDoRecursoLiberado
                .Where(q => q.Anexo.AnexoNecessario.Ativo && !q.Anexo.AnexoNecessario.Excluido)
                .Select(q => new ParecerDoAnexoDoRecursoLiberadoViewModel
                {
                    Id = q.Id,
                    IdAnexo = q.IdAnexo,
                    IdRecursoLiberado = q.IdRecursoLiberado,
                    IdColaborador = q.IdColaborador,
                    Status = q.Status,
                    ValorDaComprovacao = q.ValorDaComprovacao,
                    Data = q.Data,
                    Parecer = q.Parecer,
                    NomeDoColaborador = q.Colaborador.Usuario.Nome,
                    ColaboradorEResponsavelCelulaFormalizacao = q.Colaborador.Perfis.Any(p => p.TipoUsuario == TipoDeUsuario.ResponsavelCelulaFormalizacao)
                }).ToList(),
                HistoricosDoRecursoLiberado = recursoLiberado.HistoricosDoRecursoLiberado.Select(q => new HistoricoDoRecursoLiberadoViewModel
                {
                    Id = q.Id,
                    IdRecursoLiberado = q.IdRecursoLiberado,
                    IdColaborador = q.IdColaborador,
                    Data = q.Data,
                    Prazo = q.Prazo,
                    Parecer = q.Parecer,
                    NomeDoColaborador = q.Colaborador.Usuario.Nome
                }).ToList()
            });
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] RecursoLiberadoViewModel viewModel)
        {
            var model = viewModel.Map().To<RecursoLiberado>();
            _salvador.Salvar(model, _sessionService.Usuario.Id);

            return Success("Recurso liberado com sucesso");
        }

        [HttpPost]
        [Route("~/api/RecursosLiberados/SalvarAnalise")]
        public IHttpActionResult SalvarAnalise([FromBody] RecursoLiberadoViewModel viewModel)
        {
            if (_context.Propostas.Find(viewModel.IdProposta) == null)
                return Error("Essa proposta não existe");

            var model = viewModel.Map().To<RecursoLiberado>();
            _salvadorDeParecerDoAnexoDoRecursoLiberado.Salvar(model, _sessionService.Usuario.Id);

            return Success("Análise salva com sucesso");
        }

        [HttpGet]
        [Route("~/api/RecursosLiberados/DevolverParaAnaliseDeLiberacao/{id}")]
        public IHttpActionResult DevolverParaAnaliseDeLiberacao(int id)
        {
            var proposta = _context.Propostas.Find(id);

            if (proposta == null)
                return Error("Essa proposta não existe");

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = DateTime.Now,
                IdUsuario = _sessionService.Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAnaliseDeLiberacao
            });

            proposta.Status = StatusDaProposta.AnaliseDeLiberacao;
            _context.SaveChanges();

            return Success("Devolvido para sede");
        }

        [HttpGet]
        [Route("~/api/RecursosLiberados/Finalizar/{id}")]
        public IHttpActionResult Finalizar(int id)
        {
            var proposta = _context.Propostas.Find(id);

            if (proposta == null)
                return Error("Essa proposta não existe");

            var dataDeFinalizacao = DateTime.Now;
            proposta.RecursoLiberado.DataDeFinalizacao = dataDeFinalizacao;

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = dataDeFinalizacao,
                IdUsuario = _sessionService.Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.CreditoLiberado,
                Tipo = TipoDeHistorico.AcaoDaProposta
            });

            proposta.Status = StatusDaProposta.Finalizado;
            _context.SaveChanges();

            return Success("Proposta finalizada");
        }
    }
}
