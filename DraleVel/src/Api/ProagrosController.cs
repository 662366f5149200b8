/*
 * Serves a proposal's Proagro insurance data and a paged, filtered list of Proagro records over
 * HTTP. Get looks up one proposal by id and returns its insurance view model, or a small fallback
 * object when none exists. List builds a single no-tracking query with eager loads, narrows it by
 * the caller's role and the filter fields, then pages, sorts and maps it to list view models.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.ViewModels.Filters;
using System.Data.Entity;
using System.Linq;
using System.Web.Http;
using IronBug.Pagination;

namespace DraleVel.Api
{
    [RoutePrefix("api/Proagros/{id?}")]
    public sealed class ProagrosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public ProagrosController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            // Find looks the proposal up by its key; a missing id yields a 404 rather than an
            // empty payload.
            var entity = _context.Propostas.Find(id);
            if (entity == null) return NotFound();

            // The object cast lets ?? combine the view model with an anonymous fallback type;
            // without SeguroProagro the caller gets the proposal id and the culture id, which is
            // null when TipoDeSubcultura is null.
            return Success((object)entity.SeguroProagro?.ToViewModel() ?? new
            {
                IdProposta = id,
                entity.TipoDeSubcultura?.IdTipoCultura
            });
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] ProagroFilter filter)
        {
            var query = _context.Proagros.Include(q => q.Proposta.Associado)
                .Include(q => q.Proposta.UnidadeDeAtendimento)
                .Include(q => q.Proposta.TipoDeSubcultura)
                .Include(q => q.Proposta.TecnicoAgronomo)
                .Include(q => q.Proposta.TecnicoAgronomo.Usuario)
                .Include(q => q.Proposta.TipoDeSubcultura.TipoDeCultura)
                .Include(q => q.ProagroSolicitacao)
                .Include(q => q.ProagroSolicitacao.ProagroAnaliseSolicitacao)
                .Include(q => q.ProagroSolicitacao.ProagroAnaliseSolicitacao.EventoProagro)
                .Include(q => q.ProagroSolicitacao.ProagroAnaliseSolicitacao.ComplementosDoGerenteTecnico)
                .Include(q => q.ProagroSolicitacao.ProagroAnaliseSolicitacao.ComplementosDoGerenteTecnico.Select(r => r.Perito))
                .Include(q => q.ProagroSolicitacao.ProagroAnaliseSolicitacao.ComplementosDoGerenteTecnico.Select(r => r.Perito.Usuario))
                .AsNoTracking();

            if (Usuario.ETecnico)
            {
                // This stays an unexecuted query, so Contains below becomes a subquery in the same
                // database call.
                var idsAssociado = _context.Propostas
                    .Where(q => q.IdTecnicoAgronomo == Usuario.Id)
                    .Select(q => q.IdAssociado)
                    .Distinct();

                // This keeps every Proagro of any associate who has at least one proposal with
                // this technician, not only proposals the technician handles.
                query = query.Where(q => idsAssociado.Contains(q.Proposta.IdAssociado));
            }

            // This can stack with the technician filter, so both restrictions must hold.
            if (Usuario.ECriadorProposta)
                query = query.Where(q => Usuario.IdsDasUnidades.Contains(q.Proposta.IdUnidadeAtendimento));

            if (filter.IdTipoDeEmprestimo.HasValue)
                query = query.Where(q => q.Proposta.IdTipoEmprestimo == filter.IdTipoDeEmprestimo);

            if (filter.IdTipoDeCultura.HasValue)
                query = query.Where(q => q.Proposta.TipoDeSubcultura.IdTipoCultura == filter.IdTipoDeCultura);

            if (filter.IdUnidadeDeAtendimento.HasValue)
                query = query.Where(q => q.Proposta.IdUnidadeAtendimento == filter.IdUnidadeDeAtendimento);

            // "12" matches proposal 12 exactly and any associate name containing "12".
            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.IdProposta.ToString() == filter.Search
                                         || q.Proposta.Associado.Nome.Contains(filter.Search));

            filter.Predicate = "DataFinalizado";
            var paginator = query.Paginate(filter);

            paginator.AddSorterField(q => q.IdProposta);
            paginator.AddSorterField("DataDeCriacao", q => q.DataFinalizado);
            paginator.AddSorterField("NomeDoAssociado", q => q.Proposta.Associado.Nome);

            // ToList runs the paged query, and the mapping to view models happens in memory.
            var queryResult = paginator.ToList()
                .Select(q => (object)q.ToListViewModel());

            return Success(new { Items = queryResult, Total = paginator.Total });
        }
    }
}
