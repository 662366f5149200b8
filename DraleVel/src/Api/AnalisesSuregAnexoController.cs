using System.Data.Entity;
using System.Linq;
using System.Web.Http;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    /// <summary>
    /// Read-only listing of the per-attachment analyses linked to one analysis record.
    /// </summary>
    public sealed class AnalisesSuregAnexoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public AnalisesSuregAnexoController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet]
        [Route("~/api/AnalisesSuregAnexo/ListarPorProposta/{id?}")]
        public IHttpActionResult ListarPorProposta(int id)
        {
            // The filter is on IdAnaliseSureg, so the route id is an analysis id and not a
            // proposal id, despite the action name. Anexo is included so the mapped view model can
            // read attachment data without lazy loading.
            var analises = _context.AnalisesSuregAnexo
                .AsNoTracking()
                .Include(q => q.Anexo)
                .Where(q => q.IdAnaliseSureg == id);

            return this.Map<AnaliseSuregAnexoViewModel[]>(analises);
        }
    }
}
