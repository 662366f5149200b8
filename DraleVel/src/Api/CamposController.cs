using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;

using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;

using IronBug.Mappers;
using IronBug.Pagination;

namespace DraleVel.Api
{
    [RoutePrefix("api/Campos/{id?}")]
    public sealed class CamposController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public CamposController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route()]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            var query = _context.Campos.AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Nome.Contains(filter.Search));
            }

            // The sorter fields are registered after Paginate, so the pagination object decides
            // how sorting by name or order is applied.
            var paginacao = query.Paginate(filter);

            paginacao.AddSorterField(q => q.Nome);

            paginacao.AddSorterField(q => q.Ordem);

            return Page<CampoViewModel>(paginacao);
        }

        [HttpPost, Route()]
        public IHttpActionResult Save([FromBody] CampoViewModel viewModel)
        {
            var entity = AutoMapperHelper.Map<CampoViewModel>(viewModel)
                                         .To<Campo>();

            // AddOrUpdate matches on the key, so a view model with an existing id overwrites that
            // field and an unknown or zero id inserts a new one.
            _context.Campos.AddOrUpdate(entity);

            _context.SaveChanges();

            return Success("Campo dinâmico salvo com sucesso");
        }

        [HttpDelete, Route()]
        public IHttpActionResult Remove(int id)
        {
            var dbEntity = _context.Campos.Find(id);
            if (dbEntity == null)
            {
                return NotFound();
            }
            _context.Campos.Remove(dbEntity);
            _context.SaveChanges();

            return Success("Campo dinâmico removido com sucesso");
        }

        [HttpGet, Route()]
        public IHttpActionResult Get(int id)
        {
            var dbEntity = _context.Campos.Find(id);
            return Map<CampoViewModel>(dbEntity);
        }

        [HttpGet, Route("~/api/Campos/ListarPorAnexoNecessario/{idAnexoNecessario}")]
        public IHttpActionResult ListarPorAnexoNecessario(int idAnexoNecessario)
        {
            // Only active fields of the given attachment are returned, in display order;
            // ListarTodos below includes inactive ones too.
            var lista = _context.Campos.Where(q => q.IdAnexoNecessario == idAnexoNecessario).Where(q => q.Ativo).OrderBy(q => q.Ordem);
            return Map<CampoViewModel[]>(lista);
        }

        [HttpGet, Route("~/api/Campos/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            var lista = _context.Campos.OrderBy(q => q.Ordem);
            return Map<CampoViewModel[]>(lista);
        }
    }
}
