using System.Linq;
using System.Web.Http;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    [RoutePrefix("api/IndexadoresDeJuros/{id?}")]
    public sealed class IndexadoresDeJurosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        
        public IndexadoresDeJurosController(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The leading tilde ignores the class prefix, so this route has no id segment.
        /// </summary>
        [HttpGet, Route("~/api/IndexadoresDeJuros/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            // Indexes are returned sorted by description.
            var indexadores = _context.IndexadoresDeJuros.OrderBy(q=>q.Descricao);
            return Map<IndexadorDeJurosViewModel[]>(indexadores);
        }
    }
}
