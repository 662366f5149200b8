/*
 * Returns a paged list of log entries, optionally narrowed by a substring search on the action
 * text and sortable by date.
 */
using System.Linq;
using System.Web.Http;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Logs;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{

    [RoutePrefix("api/Logs/{id?}")]
    public sealed class LogsController : BaseApiController
    {
        #region Construtores

        private readonly IParceiroRuralContext _context;
        public LogsController(IParceiroRuralContext context)
        {
            _context = context;
        }
        #endregion

        #region GET

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            IQueryable<Log> query = _context.Logs;

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                // The query is still an IQueryable, so this filter is applied by the database
                // before paging rather than to the loaded page.
                query = query.Where(q => q.Acao.Contains(filter.Search));
            }

            var paginado = query.Paginate(filter);
            paginado.AddSorterField(q => q.Data);

            return this.Page<LogViewModel>(paginado, false);
        }

        #endregion
    }
}
