using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Regioes;
using ParceiroRural.Domain.ViewModels;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/Regioes/{id?}")]
    public sealed class RegioesController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public RegioesController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            var query = _context.Regioes.AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Nome.Contains(filter.Search));
            }

            var page = query.Paginate(filter);
            page.AddSorterField<string>        (q => q.Nome);
            return Page<RegiaoViewModel>(page);
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Add([FromBody] RegiaoViewModel viewModel)
        {
            var model = viewModel.Map().To<Regiao>();

            _context.Regioes.AddOrUpdate(model);
            _context.SaveChanges();

            return Success("Região salvo com sucesso");
        }

        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id)
        {
            var model = _context.Regioes.Find(id);
            if (model == null)
            {
                return NotFound();
            }
            _context.Regioes.Remove(model);
            _context.SaveChanges();

            return Success("Região removido com sucesso");
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            var model = _context.Regioes.FirstOrDefault(q => q.Id == id);

            return Map<RegiaoViewModel>(model);
        }

        [HttpGet]
        [Route("~/api/Regioes/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            var list = _context.Regioes.OrderBy(q => q.Nome);

            return Map<RegiaoViewModel[]>(list);
        }
    }
}
