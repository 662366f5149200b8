using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.FontesDeRecurso;
using ParceiroRural.Domain.ViewModels;
using IronBug.Mappers;
using IronBug.Pagination;

namespace DraleVel.Api
{
    [RoutePrefix("api/Rateios/{id?}")]
    public sealed class RateiosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public RateiosController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var rateio = _context.Rateios.Find(id);
            return Map<RateioViewModel>(rateio);
        }
        
        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            IQueryable<Rateio> query = _context.Rateios;

            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.FonteDeRecurso.Descricao.Contains(filter.Search));

            var pagedQuery = query.Paginate(filter);
            pagedQuery.AddSorterField(q => q.FonteDeRecurso.Descricao);
            return Page<RateioViewModel>(pagedQuery, true);
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody]RateioViewModel viewModel)
        {
            var rateio = viewModel.Map().To<Rateio>();
            
            // AddOrUpdate matches on key, inserting a new allocation or overwriting an existing
            // one.
            _context.Rateios.AddOrUpdate(rateio);
            _context.SaveChanges();
            
            return Success("Rateio salvo com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var rateio = _context.Rateios.Find(id);
            if (rateio == null) return NotFound();
            _context.Rateios.Remove(rateio);
            _context.SaveChanges();
            return Success("Rateio removido com sucesso");
        }

        [HttpGet, Route("~/api/Rateios/ListarAtivos")]
        public IHttpActionResult ListarAtivos()
        {
            // Allocations are grouped by funding source and only the one received most recently is
            // kept for each. Sources with no allocations do not appear.
            var rateiosQuery = _context.Rateios.AsNoTracking().Include(q => q.FonteDeRecurso).Include(q => q.DebitosDeRateio)
                .GroupBy(q => q.FonteDeRecurso).Select(q => new {
                                    FonteDeRecurso = q.Key,
                                    Rateio = q.OrderByDescending(r => r.DataDeRecebimento).FirstOrDefault()
                                });
            
            // For each kept allocation, the balance is its value minus the sum of its debits.
            // Example: value 1000 with debits of 200 and 50 gives 750.
            var rateios = rateiosQuery
                .OrderBy(q => q.FonteDeRecurso.Descricao)
                .Select(q => new {
                    q.Rateio.Id, 
                    q.Rateio.IdFonteDeRecurso, 
                    q.Rateio.Valor, 
                    q.Rateio.DataDeRecebimento,
                    DescricaoDaFonteDeRecurso = q.FonteDeRecurso.Descricao, 
                    Saldo = q.Rateio.Valor - (q.Rateio.DebitosDeRateio.Sum(d => (decimal?)d.Valor) ?? 0)
                });

            return Success(rateios);
        }
    }
}
