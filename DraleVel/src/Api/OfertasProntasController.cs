using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.ViewModels;
using IronBug.Mappers;
using IronBug.Pagination;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/OfertasProntas/{id?}")]
    public sealed class OfertasProntasController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ParceiroRural.Domain.Propostas.ISolicitadorDeOfertaPronta _solicitador;
        private readonly ParceiroRural.Domain.OfertasProntas.ISalvadorDeOfertaPronta _salvadorDeOfertaPronta;
        private readonly ISalvadorDeAnexos _salvadorDeAnexos;

        public OfertasProntasController(
            IParceiroRuralContext context,
            ParceiroRural.Domain.Propostas.ISolicitadorDeOfertaPronta solicitador,
            ParceiroRural.Domain.OfertasProntas.ISalvadorDeOfertaPronta salvadorDeOfertaPronta,
            ISalvadorDeAnexos salvadorDeAnexos)
        {
            _context = context;
            _solicitador = solicitador;
            _salvadorDeOfertaPronta = salvadorDeOfertaPronta;
            _salvadorDeAnexos = salvadorDeAnexos;
        }

        [HttpPost]
        [Route("~/api/OfertasProntas/SalvarProposta")]
        public async Task<IHttpActionResult> SalvarProposta([FromBody] OfertaProntaViewModel viewModel)
        {
            var idProposta = viewModel.IdProposta.Value;

            _context.AnalisesSureg
                .First(q => q.IdProposta == idProposta)
                .ValorDaColheita = viewModel.ValorDaColheita;

            _context.SaveChanges();

            var anexos = viewModel.Anexos.Map().To<Anexo[]>();

            await _salvadorDeAnexos.SalvarAsync(anexos, idProposta, Usuario.Id);

            return Success("Oferta pronta salva com sucesso!");
        }

        [HttpPost]
        [Route]
        public async Task<IHttpActionResult> Save([FromBody]OfertaProntaViewModel viewModel)
        {
            var model = viewModel.Map().To<OfertaPronta>();
            var anexos = viewModel.Anexos.Map().To<AnexoDaOfertaPronta[]>();

            await _salvadorDeOfertaPronta.Salvar(model, anexos);
            return Success("Oferta pronta salva com sucesso!");
        }


        [HttpGet]
        [Route("~/api/OfertasProntas/Solicitar/{id}")]
        public async Task<IHttpActionResult> Solicitar(int id)
        {
            var proposta = _context.Propostas.First(q => q.Id == id);
            var usuario = _context.Usuarios.First(q => q.Id == Usuario.Id);

            var validation = new PodeSolicitarOfertaPronta(proposta, usuario).ValidateStopWhenError();

            if (!validation.IsValid)
            {
                return Error(validation.Message);
            }

            var numeroDaProposta = await _solicitador.Solicitar(id, usuario.Id);

            return Success($"Oferta pronta solicitada, número da proposta gerado {numeroDaProposta}!", new { NumeroProposta = numeroDaProposta });
        }

        [HttpGet]
        [Route("~/api/OfertasProntas/EncaminharParaAgencia/{id}")]
        public IHttpActionResult EncaminharParaAgencia(int id)
        {
            var ofertaPronta = _context.OfertasProntas.First(q => q.Id == id);

            ofertaPronta.LiberadoPelaSureg = true;

            _context.SaveChanges();

            return Success("Oferta pronta encaminhada para agência");
        }

        [HttpGet]
        [Route("~/api/OfertasProntas/Finalizar/{id}")]
        public IHttpActionResult Finalizar(int id)
        {
            AlterarStatusECriarHistorico(id, StatusDaProposta.OfertaProntaEfetivada, AcaoDaProposta.Efetivada);

            return Success("Oferta pronta encaminhada para inserção na rede colaborativa");
        }

        [HttpPost]
        [Route("~/api/OfertasProntas/AnexosNecessarios/ListarPorLocaisDeUso")]
        public IHttpActionResult ListarPorLocaisDeUso(FiltroDeLocalDeUso filtro)
        {
            var ofertaPronta = _context.OfertasProntas.Find(filtro.IdOfertaPronta);

            var anexosNecessarios = _context.AnexosNecessarios.Where(q =>
                                                                              filtro.LocaisDeUso.Contains(q.LocalUso)
                                                                              && q.Ativo
                                                                              && !q.Excluido
                                                                              && (!q.AnexoNecessarioTiposDeEmprestimo.Any()
                                                                                  || q.AnexoNecessarioTiposDeEmprestimo.Any(a => a.IdTipoEmprestimo == ofertaPronta.Proposta.IdTipoEmprestimo)))
                                                                                    .AsNoTracking()
                                                                                    .OrderBy(q => q.Ordem)
                                                                                    .Map().To<AnexoNecessarioViewModel[]>();

            var predicateDoAnexo = PredicateDeAnexos(filtro.IdOfertaPronta);

            var anexos = _context.AnexosDaOfertaPronta

                                 .AsNoTracking()
                                 .Where(predicateDoAnexo)
                                 .Where(q => filtro.LocaisDeUso.Contains(q.AnexoNecessario.LocalUso));

            foreach (var viewModel in anexosNecessarios)
            {
                viewModel.Anexos = anexos.Where(q => q.IdAnexoNecessario == viewModel.Id).Map().To<AnexoViewModel[]>();
            }

            return Map<AnexoNecessarioViewModel[]>(anexosNecessarios);
        }

        private static System.Linq.Expressions.Expression<System.Func<AnexoDaOfertaPronta, bool>> PredicateDeAnexos(int id)
            => q => q.AnexoNecessario.Ativo
                    && !q.AnexoNecessario.Excluido
                    && q.IdOfertaPronta == id;

        private void AlterarStatusECriarHistorico(int id, StatusDaProposta statusDaProposta, AcaoDaProposta acao)
        {
            var proposta = _context.Propostas.First(q => q.Id == id);

            _context.Historicos.Add(new Historico()
            {
                IdProposta = id,
                Data = DateTime.Now,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = acao
            });

            proposta.Status = statusDaProposta;

            _context.SaveChanges();
        }
    }
}
