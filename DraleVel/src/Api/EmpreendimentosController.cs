using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.ViewModels;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/Empreendimentos/{id?}")]
    public sealed class EmpreendimentosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public EmpreendimentosController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet]
        [Route("")]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            var query = _context.Empreendimentos.AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Nome.Contains(filter.Search));
            }

            var paginatedQuery = query.Paginate(filter);

            paginatedQuery.AddSorterField<string>(q => q.Nome);

            return Page<EmpreendimentoViewModel>(paginatedQuery);
        }

        [HttpPost]
        [Route("")]
        public IHttpActionResult Save([FromBody] EmpreendimentoViewModel viewModel)
        {
            var entity = viewModel.Map().To<Empreendimento>();

            _context.Empreendimentos.AddOrUpdate(entity);

            _context.SaveChanges();

            return Success("Empreendimento salvo com sucesso");
        }

        [HttpDelete]
        [Route("")]
        public IHttpActionResult Remove(int id)
        {
            var empreendimento = _context.Empreendimentos.Find(id);

            if (empreendimento == null)
                return NotFound();

            _context.Empreendimentos.Remove(empreendimento);

            _context.SaveChanges();

            return Success("Empreendimento removido com sucesso");
        }

        [HttpGet]
        [Route("")]
        public IHttpActionResult Get(int id)
        {
            var empreendimento = _context.Empreendimentos.Find(id);

            return Map<EmpreendimentoViewModel>(empreendimento);
        }

        [HttpGet]
        [Route("~/api/Empreendimentos/ListarTodas")]
        public IHttpActionResult ListarTodos()
        {
            var query = _context.Empreendimentos.OrderBy(q => q.Nome);

            return Map<EmpreendimentoViewModel[]>(query);
        }
    }
}
