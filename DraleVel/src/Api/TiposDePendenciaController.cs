using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    [RoutePrefix("api/TiposDePendencia/{id?}")]
    public sealed class TiposDePendenciaController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public TiposDePendenciaController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            var query = _context.TiposDePendencia.AsNoTracking().AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Descricao.Contains(filter.Search));
            }

            var pagedQuery = query.Paginate(filter);

            pagedQuery.AddSorterField<string>(q => q.Descricao);
            // Area sorts by the enum's underlying value, not by its name.
            pagedQuery.AddSorterField<Area>(q => q.Area);

            return Page<TipoDePendenciaViewModel>(pagedQuery);
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] TipoDePendenciaViewModel viewModel)
        {
            var tipoDePendencia = viewModel.Map().To<TipoDePendencia>();

            // An existing Id is overwritten in full; any other Id inserts a new pending-issue
            // type.
            _context.TiposDePendencia.AddOrUpdate(tipoDePendencia);

            _context.SaveChanges();

            return Success("Tipo de pendência salva com sucesso");
        }

        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id)
        {
            // Find loads a tracked entity, which Remove needs; the read-only queries elsewhere use
            // AsNoTracking.
            var tipoDePendencia = _context.TiposDePendencia.Find(id);
            if (tipoDePendencia == null)
            {
                return NotFound();
            }

            _context.TiposDePendencia.Remove(tipoDePendencia);

            _context.SaveChanges();

            return Success("Tipo de pendência removida com sucesso");
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            // When no row matches, null is passed to Map rather than returning NotFound.
            var tipoDePendencia = _context.TiposDePendencia.AsNoTracking().FirstOrDefault(q => q.Id == id);

            return Map<TipoDePendenciaViewModel>(tipoDePendencia);
        }

        [HttpGet]
        [Route("~/api/TiposDePendencia/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            // Lists all pending-issue types unfiltered, sorted by Descricao.
            var model = _context.TiposDePendencia
                .OrderBy(q => q.Descricao);

            return Map<TipoDePendenciaViewModel[]>(model);
        }
    }
}
