using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels.Anexos;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/CategoriasDoAnexo/{id?}")]
    public sealed class CategoriasDoAnexoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public CategoriasDoAnexoController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route()]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            var data = _context.CategoriasDoAnexo.AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                data = data.Where(q => q.Nome.Contains(filter.Search));
            }

            var paginacao = PaginationHelper.Paginate(data, filter);
            paginacao.AddSorterField(q => q.Nome);

            return Success(new
            {
                Lista = paginacao.Select(CategoriaDoAnexoResponse.Converter),
                paginacao.Total
            });
        }

        [HttpPost, Route()]
        public IHttpActionResult Save([FromBody] CategoriaDoAnexoRequest request)
        {
            var categoria = CategoriaDoAnexoRequest.Converter(request);

            _context.CategoriasDoAnexo.AddOrUpdate(categoria);
            _context.SaveChanges();

            return Success("Categoria salva com sucesso");
        }

        [HttpDelete, Route()]
        public IHttpActionResult Remove(int id)
        {
            var categoria = _context.CategoriasDoAnexo.Find(id);
            if (categoria == null)
            {
                return NotFound();
            }

            _context.CategoriasDoAnexo.Remove(categoria);
            _context.SaveChanges();

            return Success("Categoria removida com sucesso");
        }

        [HttpGet, Route()]
        public IHttpActionResult Get(int id)
        {
            var categoria = _context.CategoriasDoAnexo.Find(id);

            return Success(CategoriaDoAnexoResponse.Converter(categoria));
        }
    }
}
