using System.Data.Entity;
using System.Linq;
using System.Web.Http;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.TiposDeCultura;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.TiposDeCultura;

namespace DraleVel.Api
{
    [RoutePrefix("api/TiposDeCultura/{id?}")]
    public sealed class TiposDeCulturaController : BaseApiController
    {
        readonly IParceiroRuralContext _context;
        readonly ISalvadorDeTipoDeCultura _salvador;
        
        public TiposDeCulturaController(IParceiroRuralContext context, ISalvadorDeTipoDeCultura salvador)
        {
            _context = context;
            _salvador = salvador;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int? id)
        {
            // A missing or null id yields a new empty TipoDeCultura instead of not-found, so the
            // client always gets a response object.
            var cultura = _context.TiposDeCultura
                .AsNoTracking()
                .Include(q => q.TiposDeSubcultura)
                .Include(q => q.TecnologiasDoTipoDeCultura)
                .FirstOrDefault(q => q.Id == id) ?? new TipoDeCultura();

            var response = TipoDeCulturaResponse.Converter(cultura);

            return Success(response);
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            // Crop types marked deleted never appear in the list, whatever the filter says.
            var query = _context.TiposDeCultura.Where(q => !q.Excluido);
            
            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.Descricao.Contains(filter.Search));

            // The response carries the current page in Result and the overall match count in Total
            // for paging.
            var result = query.Paginate(filter);
            result.AddSorterField(q => q.Descricao);
            return Success(new {Result = result.Select(TipoDeCulturaViewModel.Converter), result.Total});
        }
        
        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] TipoDeCulturaViewModel viewModel)
        {
            // Validation and persistence belong to the injected saver; this action only reports
            // success once Salvar returns.
            _salvador.Salvar(viewModel);
            
            return Success("Tipo de cultura salvo com sucesso");
        }

        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id) {
            // Remove deletes the row itself rather than setting Excluido, unlike the soft-delete
            // flag the list filters on.
            var cultura = _context.TiposDeCultura.Find(id);
            
            if (cultura == null) {
                return NotFound();
            }

            _context.TiposDeCultura.Remove(cultura);
            _context.SaveChanges();

            return Success("Tipo de cultura removido com sucesso");
        }
    }
}
