using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.TermosDeQuitacao;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    [RoutePrefix("api/TiposDeInstrumentoDeCredito/{id?}")]
    public sealed class TiposDeInstrumentoDeCreditoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public TiposDeInstrumentoDeCreditoController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            var query = _context.TiposDeInstrumentoDeCredito.AsNoTracking().AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Descricao.Contains(filter.Search));
            }

            // Only Descricao is registered, so it is the only sortable column in the paged list.
            var pagedQuery = query.Paginate(filter);

            pagedQuery.AddSorterField<string>(q => q.Descricao);

            return Page<TipoDeInstrumentoDeCreditoViewModel>(pagedQuery);
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] TipoDeInstrumentoDeCreditoViewModel viewModel)
        {
            var tipo = viewModel.Map().To<TipoDeInstrumentoDeCredito>();

            // AddOrUpdate keys on Id: an unknown or zero Id inserts, a known Id replaces the
            // stored values.
            _context.TiposDeInstrumentoDeCredito.AddOrUpdate(tipo);

            _context.SaveChanges();

            return Success("Tipo de instrumento de crédito salvo com sucesso");
        }

        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id)
        {
            // Find is used so Remove can answer NotFound on a missing id before deleting.
            var tipo = _context.TiposDeInstrumentoDeCredito.Find(id);
            if (tipo == null)
            {
                return NotFound();
            }

            _context.TiposDeInstrumentoDeCredito.Remove(tipo);

            _context.SaveChanges();

            return Success("Tipo de instrumento de crédito removido com sucesso");
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            // A missing id reaches Map as null instead of producing NotFound.
            var tipo = _context.TiposDeInstrumentoDeCredito.AsNoTracking().FirstOrDefault(q => q.Id == id);

            return Map<TipoDeInstrumentoDeCreditoViewModel>(tipo);
        }

        [HttpGet]
        [Route("~/api/TiposDeInstrumentoDeCredito/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            // Returns every instrument type with no active or deleted filter, ordered by
            // Descricao.
            var model = _context.TiposDeInstrumentoDeCredito
                .OrderBy(q => q.Descricao);

            return Map<TipoDeInstrumentoDeCreditoViewModel[]>(model);
        }
    }
}
