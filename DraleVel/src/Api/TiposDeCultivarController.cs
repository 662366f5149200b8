using ParceiroRural.Domain.Context;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    /// <summary>
    /// Cultivar types can only be listed; there is no fetch, save or delete here.
    /// </summary>
    [RoutePrefix("api/TiposDeCultivar")]
    public sealed class TiposDeCultivarController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public TiposDeCultivarController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [Route("todos")]
        [HttpGet]
        public IHttpActionResult ListarTodos()
        {
            // No deleted or active filter is applied, so every cultivar row is returned.
            var tiposDeCultivar = _context.TiposDeCultivar.Select(t => new { t.Id, t.Nome });
            return Ok(tiposDeCultivar);
        }        
    }
}
