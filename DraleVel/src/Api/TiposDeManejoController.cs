using System.Linq;
using System.Web.Http;
using ParceiroRural.Domain.Context;


namespace DraleVel.Api
{
	[RoutePrefix("api/TiposDeManejo")]
	public sealed class TiposDeManejoController : BaseApiController
	{
		readonly IParceiroRuralContext _context;
		public TiposDeManejoController(IParceiroRuralContext context)
		{
			_context = context;
		}

		[HttpGet]
		[Route("todos")]
		public IHttpActionResult ListarTodos()
		{
			// Returns the query unmaterialized, so it runs against the database when the response
			// is serialized; only Id and Nome are selected.
			var query = _context.TiposDeManejo.Select(t => new { t.Id, t.Nome });
			return Ok(query);
		}
	}
}
