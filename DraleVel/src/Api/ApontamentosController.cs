using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;
using DraleVel.Services;

namespace DraleVel.Api
{
    [RoutePrefix("api/Apontamentos/{id?}")]
    public sealed class ApontamentosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly SessionService _sessionService;
        private readonly ISalvadorDeApontamentos _salvadorDeApontamentos;

        public ApontamentosController(IParceiroRuralContext context, SessionService sessionService, ISalvadorDeApontamentos salvadorDeApontamentos)
        {
            _context = context;
            _sessionService = sessionService;
            _salvadorDeApontamentos = salvadorDeApontamentos;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            // Unlike the other lists this query is tracked, since AsNoTracking is not applied.
            var query = _context.Apontamentos.AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Nome.Contains(filter.Search));
            }

            var pagedQuery = query.Paginate(filter);

            pagedQuery.AddSorterField<string>(q => q.Nome);

            return Page<ApontamentoViewModel>(pagedQuery);
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] ApontamentoViewModel viewModel)
        {
            var apontamento = viewModel.Map().To<Apontamento>();

            // An Id already in the table overwrites that annotation; otherwise a new one is
            // inserted.
            _context.Apontamentos.AddOrUpdate(apontamento);

            _context.SaveChanges();

            return Success("Apontamento salvo com sucesso");
        }

        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id)
        {
            var apontamento = _context.Apontamentos.Find(id);
            if (apontamento == null)
            {
                return NotFound();
            }

            _context.Apontamentos.Remove(apontamento);

            _context.SaveChanges();

            return Success("Apontamento removido com sucesso");
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            // Find may answer from entities already tracked by the context before querying the
            // database.
            var apontamento = _context.Apontamentos.Find(id);

            return Map<ApontamentoViewModel>(apontamento);
        }

        [HttpGet]
        [Route("~/api/Apontamentos/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            var model = _context.Apontamentos
                .OrderBy(q => q.Nome);

            return Map<ApontamentoViewModel[]>(model);
        }

        [HttpGet]
        [Route("~/api/Apontamentos/ListarPorProposta/{id}")]
        public IHttpActionResult ListarPorProposta(int id)
        {
            // First throws when the proposal id does not exist, so a missing proposal fails rather
            // than returning an empty list. The annotations are read through the navigation
            // property, so the sort runs in memory, not in the database.
            var model = _context.Propostas.First(q => q.Id == id)
                .PropostasApontamentos
                .Select(q => q.Apontamento)
                .OrderBy(q => q.Nome);

            return Map<ApontamentoViewModel[]>(model);
        }

        [HttpPost]
        [Route("~/api/Apontamentos/SalvarPorProposta/{idProposta}")]
        public IHttpActionResult SalvarPorProposta([FromBody] ApontamentoViewModel[] viewModel, int idProposta)
        {
            // Every row is stamped with the logged-in user as the one who marked it, whatever the
            // client sent; only the annotation Id is taken from the body. An empty array yields an
            // empty list handed to Salvar.
            var novosApontamentos = viewModel
                .Select(q => new PropostaApontamento
                {
                    IdApontamento = q.Id,
                    IdColaborador = _sessionService.Usuario.Id,
                    IdProposta = idProposta
                }).ToList();

            // Saving and SaveChanges are left to ISalvadorDeApontamentos; this controller does not
            // call SaveChanges here.
            _salvadorDeApontamentos.Salvar(idProposta, novosApontamentos);

            return Success("Apontamentos salvos com sucesso");
        }   
    }
}
