using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.EmpresasDePericia;
using ParceiroRural.Domain.ViewModels;
using IronBug.Pagination;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;

namespace DraleVel.Api
{

    [RoutePrefix("api/EmpresasDePericia/{id?}")]
    public sealed class EmpresasDePericiaController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public EmpresasDePericiaController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            var rows = _context.EmpresasDePericia.AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                rows = rows.Where(q => q.Nome.Contains(filter.Search));
            }

            var query = rows.Paginate(filter);
            query.AddSorterField(q => q.Nome);
            return Page<EmpresaDePericiaViewModel>(query);
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] EmpresaDePericiaViewModel viewModel)
        {
            var empresaDePericia = viewModel.Map().To<EmpresaDePericia>();
            _context.EmpresasDePericia.AddOrUpdate(empresaDePericia);
            _context.SaveChanges();
            return Success("Empresa de perícia salva com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var empresaDePericia = _context.EmpresasDePericia.Find(id);
            if (empresaDePericia is null)
            {
                return NotFound();
            }

            _context.EmpresasDePericia.Remove(empresaDePericia);
            _context.SaveChanges();
            return Success("Empresa de perícia removida com sucesso");
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var empresaDePericia = _context.EmpresasDePericia.Find(id);
            return Map<EmpresaDePericiaViewModel>(empresaDePericia);
        }

        [HttpGet, Route("~/api/EmpresasDePericia/ListarTodas")]
        public IHttpActionResult ListarTodos()
        {
            var empresaDePericia = _context.EmpresasDePericia.OrderBy(q => q.Nome);
            return Map<EmpresaDePericiaViewModel[]>(empresaDePericia);
        }
    }

}
