using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Relatorios.Enums;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;

namespace DraleVel.Api
{
    /// <summary>
    /// Routes share one prefix with an optional id, so List and Get on the same verb are told apart
    /// by whether an id is supplied.
    /// </summary>
    [RoutePrefix("api/TiposDeGarantia/{id?}")]
    public sealed class TiposDeGarantiaController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public TiposDeGarantiaController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] TipoDeGarantiaQueryFilter filter)
        {
            var query = _context.TiposDeGarantia.AsNoTracking().AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Descricao.Contains(filter.Search));
            }

            // NaoDefinido and a missing value both mean no filter on Ativo; only True or False
            // narrow the list.
            if (filter.Ativo != null && filter.Ativo != TipoDeFiltroNullBoolean.Todos)
            {
                // Copied into a local so the query captures a plain bool rather than the filter
                // enum.
                var ativo = filter.Ativo == TipoDeFiltroNullBoolean.Sim;
                query = query.Where(q => q.Ativo == ativo);
            }

            // Sorting is applied by the paginator only on the fields registered below; a sort
            // request on any other field has no registered sorter.
            var pagedQuery = query.Paginate(filter);

            pagedQuery.AddSorterField<string>(q => q.Descricao);
            pagedQuery.AddSorterField<bool>(q => q.Ativo);
            pagedQuery.AddSorterField<bool>(q => q.SolicitarGrau);
            pagedQuery.AddSorterField<int>(q => q.Reforco);

            return Page<TipoDeGarantiaViewModel>(pagedQuery);
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] TipoDeGarantiaViewModel viewModel)
        {
            var tipoDeGarantia = viewModel.Map().To<TipoDeGarantia>();

            // AddOrUpdate matches on the key, so an Id of zero or one not in the table inserts a
            // row, and an existing Id overwrites every mapped column.
            _context.TiposDeGarantia.AddOrUpdate(tipoDeGarantia);

            _context.SaveChanges();

            return Success("Tipo de garantia salvo com sucesso");
        }

        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id)
        {
            var tipoDeGarantia = _context.TiposDeGarantia.Find(id);
            if (tipoDeGarantia == null)
            {
                return NotFound();
            }

            _context.TiposDeGarantia.Remove(tipoDeGarantia);

            _context.SaveChanges();

            return Success("Tipo de garantia removido com sucesso");
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            // Returns whatever Map produces for null when the id does not exist, not NotFound as
            // Remove does.
            var tipoDeGarantia = _context.TiposDeGarantia.AsNoTracking().FirstOrDefault(q => q.Id == id);

            return Map<TipoDeGarantiaViewModel>(tipoDeGarantia);
        }

        [HttpGet]
        [Route("~/api/TiposDeGarantia/ListarTodos")]
        public IHttpActionResult ListarTodos(bool ativos = true)
        {
            var query = _context.TiposDeGarantia.AsNoTracking().AsQueryable();

            // With ativos=false every row is returned, including those flagged Excluido.
            if (ativos)
            {
                query = query.Where(t => !t.Excluido && t.Ativo);
            }

            // Projects to an anonymous shape so callers receive only these six fields, ordered by
            // Descricao.
            return Success(query
                .OrderBy(q => q.Descricao)
                .Select(q => new
                {
                    q.Id,
                    q.Descricao,
                    q.Reforco,
                    q.SolicitarGrau,
                    q.SolicitarTipoDeInstrumentoDeCredito,
                    q.PermitirQualquerPortePatrimonialNaCapag
                })
            );
        }

    }
}
