/*
 * Manages stores with soft deletion. Remove only sets Excluido, the paged list and ListarTodas
 * hide flagged stores, and Get by id still returns them. Save inserts or updates by key.
 * ListarTodas returns every active store ordered by name, without paging.
 */
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;
using IronBug.Mappers;
using IronBug.Pagination;

namespace DraleVel.Api
{
    [RoutePrefix("api/Lojas/{id?}")]
    public sealed class LojasController : BaseApiController
    {
        #region Construtores

        private readonly IParceiroRuralContext _context;
        public LojasController(IParceiroRuralContext context)
        {
            _context = context;
        }
        #endregion

        #region GET

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] LojaQueryFilter filter)
        {
            // AsNoTracking is enough because this listing only reads. Flagged stores are dropped
            // before the search and paging.
            var query = _context.Lojas.AsNoTracking().Where(q => !q.Excluido);

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Nome.Contains(filter.Search));
            }

            var result = query.Paginate(filter);
            result.AddSorterField(q => q.Nome);
            result.AddSorterField(q => q.Excluido);

            // Each row sends only the id and name.
            var itens = result.Select(q => new { q.Id, q.Nome });

            return Success(new { Data = itens, Count = result.Total });
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] LojaViewModel viewModel)
        {
            var item = AutoMapperHelper.Map(viewModel).To<Loja>();

            // AddOrUpdate matches on the entity key: an id already present overwrites that store,
            // and otherwise a new row is added.
            _context.Lojas.AddOrUpdate(item);
            _context.SaveChanges();

            return Success("Loja salva com sucesso", null);
        }

        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id)
        {
            // Find also returns stores that are already flagged, so removing the same store twice
            // succeeds both times.
            var item = _context.Lojas.Find(id);
            if (item == null)
            {
                return NotFound();
            }

            // The row stays in the table, and only this flag hides it from the listings.
            item.Excluido = true;
            _context.SaveChanges();
            return Success("Loja removida com sucesso", null);
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            // There is no Excluido filter here, so a removed store can still be fetched by id.
            var item = _context.Lojas.AsNoTracking().FirstOrDefault(q => q.Id == id);
            if (item == null)
            {
                return NotFound();
            }

            return Success(new { item.Id, item.Nome });
        }

        [HttpGet]
        [Route("~/api/Lojas/ListarTodas")]
        public IHttpActionResult ListarTodos()
        {
            var itens = _context.Lojas.AsNoTracking().Where(q => !q.Excluido).OrderBy(q => q.Nome);

            return Map<LojaViewModel[]>(itens);
        }

        #endregion
    }
}
