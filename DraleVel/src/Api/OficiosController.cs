using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;
using IronBug.Mappers;
using IronBug.Pagination;
using System;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/Oficios")]
    public sealed class OficiosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public OficiosController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            var query = _context.Oficios.AsNoTracking().AsQueryable();
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Descricao.Contains(filter.Search)
                                      || q.Cidade.Nome.Contains(filter.Search));
            }

            var paged = query.Paginate(filter);

            paged.AddSorterField<string>(q => q.Descricao);

            return Page<OficioViewModel>(paged);
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] OficioViewModel viewModel)
        {
            var model = viewModel.Map().To<Oficio>();

            _context.Oficios.AddOrUpdate(model);
            _context.SaveChanges();

            return Success("Ofício salva com sucesso");
        }

        [HttpDelete]
        [Route("{id}")]
        public IHttpActionResult Remove(int id)
        {
            var model = _context.Oficios.Find(id);

            if (model == null)
            {
                return NotFound();
            }

            _context.Oficios.Remove(model);
            _context.SaveChanges();

            return Success("Ofício removida com sucesso");
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            var model = _context.Oficios.Find(id);

            return Map<OficioViewModel>(model);
        }

        [HttpGet]
        [Route("ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            var viewModels = _context.Oficios.OrderBy(q => q.Descricao);

            return Map<OficioViewModel[]>(viewModels);
        }
    }
}
