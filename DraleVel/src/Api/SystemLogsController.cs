/*
 * Returns a page of system log entries for display. Filters for free text, level and date range
 * are stacked onto one query before paging. Each row of the fetched page is then reshaped in
 * memory: line breaks are converted by Nl2Br, and the timestamp is formatted as day/month/year
 * with 24-hour time.
 */
using System;
using System.Linq;
using System.Web.Http;
using IronBug.Helpers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.SystemLogs;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;

namespace DraleVel.Api
{
    [RoutePrefix("api/SystemLogs/{id?}")]
    public class SystemLogsController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public SystemLogsController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet]
        public IHttpActionResult List([FromUri] SystemLogFilter filter)
        {
            IQueryable<SystemLog> query = _context.SystemLogs;

            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q =>
                    q.Exception.Contains(filter.Search) || q.Message.Contains(filter.Search) ||
                    q.Properties.Contains(filter.Search));

            if (filter.Level.HasValue)
            {
                // The enum is turned into its display name first, so the query compares Level with
                // a plain string; this is a substring match, not equality.
                var level = EnumHelper.DisplayName(filter.Level);
                query = query.Where(q => q.Level.Contains(level));
            }

            if (filter.DataInicial.HasValue)
                query = query.Where(q => q.TimeStamp >= filter.DataInicial.Value);

            // Both date bounds are inclusive and compare the full timestamp, so a DataFinal at
            // midnight keeps only that day's entries up to that instant.
            if (filter.DataFinal.HasValue)
                query = query.Where(q => q.TimeStamp <= filter.DataFinal.Value);

            var paged = query.Paginate(filter);

            paged.AddSorterField(q => q.TimeStamp);

            // ToList runs the paged query before the projection, because Nl2Br and the formatted
            // ToString are applied to the loaded rows; a null Exception becomes an empty string.
            var items = paged.ToList().Select(q => new
                {
                    q.Id,
                    Exception = q.Exception != null ? q.Exception.Nl2Br() : "",
                    q.Level,
                    q.Message,
                    q.MessageTemplate,
                    Properties = q.Properties.Nl2Br(),
                    TimeStamp = q.TimeStamp.ToString("dd/MM/yyyy HH:mm:ss")
                })
                .ToList();

            return Success(new
            {
                paged.Total,
                Items = items
            });
        }
    }
}
