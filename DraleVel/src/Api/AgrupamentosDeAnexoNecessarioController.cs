/*
 * Serves the HTTP endpoints that list, fetch, save and delete AgrupamentoDeAnexoNecessario
 * records. Reads and deletes go straight through the injected context. Saving maps the posted view
 * model to the entity and hands it to the injected saver, and this controller calls no SaveChanges
 * afterwards. Listing narrows the query by a name search before paging it.
 */
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    /// <summary>
    /// The optional id lets one prefix serve calls without an id (List, Save) and calls that carry
    /// one (Get, Remove).
    /// </summary>
    [RoutePrefix("api/AgrupamentosDeAnexoNecessario/{id?}")]
    public sealed class AgrupamentosDeAnexoNecessarioController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeAgrupamentoDeAnexoNecessario _salvador;
        
        public AgrupamentosDeAnexoNecessarioController(IParceiroRuralContext context, ISalvadorDeAgrupamentoDeAnexoNecessario salvador)
        {
            _context = context;
            _salvador = salvador;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            // Declared as IQueryable so the filtered query below can be assigned back to the same
            // variable.
            IQueryable<AgrupamentoDeAnexoNecessario> query = _context.AgrupamentosDeAnexoNecessario;

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Nome.Contains(filter.Search));
            }

            var paged = query.Paginate(filter);
            paged.AddSorterField(q => q.Nome);
            return Page<AgrupamentoDeAnexoNecessarioViewModel>(paged, false);
        }
        
        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] AgrupamentoDeAnexoNecessarioViewModel viewModel)
        {
            var model = viewModel.Map().To<AgrupamentoDeAnexoNecessario>();

            // No SaveChanges follows here; persisting the mapped entity is left entirely to
            // Salvar.
            _salvador.Salvar(model);

            return Success("Agrupamento de anexo necessário salvo com sucesso");
        }
        
        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id)
        {
            var model = _context.AgrupamentosDeAnexoNecessario.Find(id);

            if (model == null)
            {
                return NotFound();
            }

            // This is a physical delete: the row is removed, and SaveChanges commits it within the
            // same request.
            _context.AgrupamentosDeAnexoNecessario.Remove(model);
            _context.SaveChanges();

            return Success("Agrupamento de anexo necessário removido com sucesso");
        }
        
        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            var model = _context.AgrupamentosDeAnexoNecessario
                .Find(id);
            // There is no null check here, so an unknown id passes null to Map.
            return Map<AgrupamentoDeAnexoNecessarioViewModel>(model);
        }
    }
}
