using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;
using System.Data.Entity.Migrations;

namespace DraleVel.Api
{
    /// <summary>
    /// The optional id segment sits in the prefix, so List and Get share one URL and differ only by
    /// whether an id is supplied.
    /// </summary>
    [RoutePrefix("api/TiposDeSeguro/{id?}")]
    public sealed class TiposDeSeguroController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public TiposDeSeguroController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {

            var query = _context.TiposDeSeguro.AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.Nome.Contains(filter.Search));

            // Filtering is applied before paging so the total reflects only matching rows.
            var paginatedQuery = query.Paginate(filter);

            paginatedQuery.AddSorterField(q => q.Nome);

            return Page<TipoDeSeguroViewModel>(paginatedQuery);
        }

        [HttpPost, Route]
        public IHttpActionResult Add([FromBody] TipoDeSeguroViewModel viewModel)
        {
            var novoTiposDeSeguro = viewModel
           .Map()
           .To<ParceiroRural.Domain.Gerais.TipoDeSeguro>();

            // AddOrUpdate inserts or updates based on the mapped key, so the same endpoint serves
            // both create and edit.
            _context.TiposDeSeguro.AddOrUpdate(novoTiposDeSeguro);
            _context.SaveChanges();
            return Success("Tipo de seguro salvo com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            // Find looks up by primary key, so a missing id returns 404 rather than failing on
            // Remove.
            var tiposDeSeguro = _context.TiposDeSeguro.Find(id);
            if (tiposDeSeguro == null)
                return NotFound();

            _context.TiposDeSeguro.Remove(tiposDeSeguro);
            _context.SaveChanges();
            return Success("Tipo de seguro removido com sucesso");
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            // A missing id yields null, which is passed to Map as is.
            var tiposDeSeguro = _context.TiposDeSeguro.FirstOrDefault(q => q.Id == id);
            return Map<TipoDeSeguroViewModel>(tiposDeSeguro);
        }

    }
}
