using System.Data.Entity;
using System.Linq;
using System.Web.Http;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeCultura;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;
using ParceiroRural.Domain.TiposDeCultura.Enums;


namespace DraleVel.Api
{
    [RoutePrefix("api/TiposDeSubcultura/{id?}")]
    public sealed class TiposDeSubculturaController : BaseApiController
    {
        readonly IParceiroRuralContext _context;

        public TiposDeSubculturaController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] TipoDeSubculturaQueryFilter filter)
        {
            var query = _context.TiposDeSubcultura.Include(q => q.TipoDeCultura).AsNoTracking();

            Proposta proposta = null;

            // A proposal id that matches no proposal leaves proposta null, so no farming-purpose
            // filter is applied.
            if (filter.IdProposta.HasValue) {
                proposta = _context.Propostas.FirstOrDefault(q => q.Id == filter.IdProposta);
            }

            // The two purpose checks are independent; if the proposal's crop type is both
            // livestock and farming, both filters apply and only types matching both purposes
            // remain.
            if (proposta != null && proposta.TipoDeSubcultura.TipoDeCultura.Pecuaria) {
                query = query.Where(q => q.TipoDeCultura.FinalidadeDaCultura == FinalidadeDaCultura.Pecuaria);
            }

            if (proposta != null && proposta.TipoDeSubcultura.TipoDeCultura.Agricola) {
                query = query.Where(q => q.TipoDeCultura.FinalidadeDaCultura == FinalidadeDaCultura.Agricola);
            }

            // Active means the sub-type is not marked deleted and its parent crop type is active.
            if (filter.Ativos) {
                query = query.Where(t => !t.Excluido && t.TipoDeCultura.Ativo);
            }
            
            // Search matches either the sub-type description or the parent crop type description.
            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.Descricao.Contains(filter.Search) || q.TipoDeCultura.Descricao.Contains(filter.Search));

            var result = query.Paginate(filter);
            // The sorter field is added after Paginate on the returned result, so description
            // ordering is part of the paged query.
            result.AddSorterField(q => q.Descricao);
            return Page(result, TipoDeSubculturaViewModel.Converter);
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            var cultura = _context.TiposDeSubcultura.Find(id);
            return Map<TipoDeSubculturaBaseViewModel>(cultura);
        }
    }
}
