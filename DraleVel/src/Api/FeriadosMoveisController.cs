using IronBug.Mappers;
using System.Linq; 
using System.Web.Http;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Feriados;
using ParceiroRural.Domain.ViewModels;
using IronBug.Pagination;
using ParceiroRural.Domain.ViewModels.Filters;

namespace DraleVel.Api { 
    [RoutePrefix("api/FeriadosMoveis/{id?}")]
    public sealed class FeriadosMoveisController : BaseApiController {
        readonly IParceiroRuralContext _context;

        public FeriadosMoveisController(IParceiroRuralContext context) {
            _context = context;
        }

        [HttpGet]
        [Route()]
        public IHttpActionResult List([FromUri]FeriadoQueryFilter filter) {
            // Only the movable dates of the holiday given by the filter are listed, and they are
            // sorted by date.
            var page = _context.FeriadosMoveis
                .Where(q=> q.IdFeriado == filter.IdFeriado)
                .Paginate(filter);

            page.AddSorterField(q => q.Data);
            return Page<FeriadoMovelViewModel>(page);
        }
    }
}
