using System.Linq;
using System.Web.Http;
using ParceiroRural.Domain.Context;


namespace DraleVel.Api
{
	[RoutePrefix("api/TiposDeSolo")]
	public sealed class TiposDeSoloController : BaseApiController
	{
		readonly IParceiroRuralContext _context;
		public TiposDeSoloController(IParceiroRuralContext context)
		{
			_context = context;
		}
		
		[HttpGet]
		[Route("todos")]
		public IHttpActionResult ListarTodos()
		{
			// Same shape as the management-type list: every soil type, unfiltered and unordered,
			// with just Id and Nome.
			var query = _context.TiposDeSolo.Select(t => new { t.Id, t.Nome });
			return Ok(query);
		}
	}
}
