using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Repositorios;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
	/// <summary>
	/// The optional id in the prefix lets Remove and Get bind id from the route on the same base
	/// path.
	/// </summary>
	[RoutePrefix("api/CategoriasDoRepositorio/{id?}")]
	public sealed class CategoriasDoRepositorioController : BaseApiController
	{
		private readonly IParceiroRuralContext _context;

		public CategoriasDoRepositorioController(IParceiroRuralContext context)
		{
			_context = context;
		}

		[HttpGet]
		[Route]
		public IHttpActionResult List([FromUri] IronBug.Pagination.QueryFilter filter)
		{
			IQueryable<CategoriaDoRepositorio> query = _context.CategoriasDoRepositorio;

			if (!string.IsNullOrWhiteSpace(filter.Search))
				query = query.Where(q => q.Nome.Contains(filter.Search));

			// Nome is registered as the sort field the client may request; the search filter is a
			// substring match.
			var page = query.Paginate(filter);
			page.AddSorterField(q => q.Nome);

			return Page<CategoriaDoRepositorioViewModel>(page);
		}

		[HttpPost]
		[Route]
		public IHttpActionResult Save([FromBody] CategoriaDoRepositorioViewModel viewModel)
		{
			var model = viewModel.Map().To<CategoriaDoRepositorio>();

			// AddOrUpdate matches on the key, so a view model with an existing id overwrites that
			// category and one without it inserts a new row.
			_context.CategoriasDoRepositorio.AddOrUpdate(model);

			_context.SaveChanges();

			return Success("Categoria salva com sucesso");
		}

		[HttpDelete]
		[Route]
		public IHttpActionResult Remove(int id)
		{
			var categoria = _context.CategoriasDoRepositorio.Find(id);

			if (categoria == null)
				return NotFound();

			_context.CategoriasDoRepositorio.Remove(categoria);

			_context.SaveChanges();

			return Success("Categoria removida com sucesso");
		}

		[HttpGet]
		[Route]
		public IHttpActionResult Get(int id)
		{
			var categoria = _context.CategoriasDoRepositorio.Find(id);

			// A missing id reaches the mapper as null rather than returning NotFound.
			return Map<CategoriaDoRepositorioViewModel>(categoria);
		}

		[HttpGet]
		[Route("~/api/CategoriasDoRepositorio/ListarTodas")]
		public IHttpActionResult ListarTodas()
		{
			var categorias = _context.CategoriasDoRepositorio.OrderBy(q => q.Nome);

			return Map<CategoriaDoRepositorioViewModel[]>(categorias);
		}
	}
}
