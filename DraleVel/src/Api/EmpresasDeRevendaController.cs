using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.EmpresasDeRevenda;
using ParceiroRural.Domain.ViewModels;
using IronBug.Pagination;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;

namespace DraleVel.Api
{

    [RoutePrefix("api/EmpresasDeRevenda/{id?}")]
    public sealed class EmpresasDeRevendaController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public EmpresasDeRevendaController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            var rows = _context.EmpresasDeRevenda.AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                rows = rows.Where(q => q.Nome.Contains(filter.Search));
            }

            var query = rows.Paginate(filter);
            query.AddSorterField(q => q.Nome);
            return Page<EmpresaDeRevendaViewModel>(query);
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] EmpresaDeRevendaViewModel viewModel)
        {
            var empresaDeRevenda = viewModel.Map().To<EmpresaDeRevenda>();
            _context.EmpresasDeRevenda.AddOrUpdate(empresaDeRevenda);
            _context.SaveChanges();
            return Success("Empresa de revenda salva com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var empresaDeRevenda = _context.EmpresasDeRevenda.Find(id);
            if (empresaDeRevenda is null)
            {
                return NotFound();
            }

            _context.EmpresasDeRevenda.Remove(empresaDeRevenda);
            _context.SaveChanges();
            return Success("Empresa de revenda removida com sucesso");
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var empresaDeRevenda = _context.EmpresasDeRevenda.Find(id);
            return Map<EmpresaDeRevendaViewModel>(empresaDeRevenda);
        }

        [HttpGet, Route("~/api/EmpresasDeRevenda/ListarTodas")]
        public IHttpActionResult ListarTodos()
        {
            var empresaDeRevenda = _context.EmpresasDeRevenda.OrderBy(q => q.Nome);
            return Map<EmpresaDeRevendaViewModel[]>(empresaDeRevenda);
        }
    }

}
