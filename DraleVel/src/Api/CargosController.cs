using System.Linq;
using IronBug.Pagination;
using System.Web.Http;
using IronBug.Mappers;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.Context;
using System.Data.Entity.Migrations;

namespace DraleVel.Api
{
    [RoutePrefix("api/Cargos/{id?}")]
    public sealed class CargosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public CargosController(IParceiroRuralContext context)
        {
            _context = context;
        }
        
        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            IQueryable<Cargo> query = _context.Cargos;
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => 
                    q.Nome.Contains(filter.Search));
            }
            
            var pagination = query.Paginate(filter);
            pagination.AddSorterField<string>(q => q.Nome);
            // The second argument is false here, unlike the debit list, which passes true.
            return Page<CargoViewModel>(pagination, false);
        }
        
        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] CargoViewModel viewModel)
        {
            var model = AutoMapperHelper.Map(viewModel).To<Cargo>();

            // Checked after mapping, so the rules apply to the mapped name. An empty or null name
            // is rejected.
            if (string.IsNullOrEmpty(model.Nome))
                return Error("O nome do cargo é obrigatório");

            // A 50-character name passes and a 51-character one is rejected.
            if (model.Nome.Length > 50)
                return Error("O nome do cargo deve ter no máximo 50 caracteres");
                
            // Inserts when the key is new, otherwise overwrites the row with that key.
            _context.Cargos.AddOrUpdate(model);
            _context.SaveChanges();
            
            return Success("Cargo salva com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var cargo = _context.Cargos.Find(id);
            if (cargo == null)
            {
                return NotFound();
            }
            _context.Cargos.Remove(cargo);
            _context.SaveChanges();
            return Success("Cargo removido com sucesso");
        }
        
        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var cargo = _context.Cargos.Find(id);
            return Map<CargoViewModel>(cargo);
        }        
        
        [HttpGet, Route("~/api/Cargos/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            // Returns every job title sorted by name, without paging or search.
            var model = _context.Cargos.OrderBy(q => q.Nome);
            return Map<CargoViewModel[]>(model);
        }
    }
}
