using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
	[RoutePrefix("api/Cidades")]
	public sealed class CidadesController : BaseApiController
	{
		private readonly IParceiroRuralContext _context;

		public CidadesController(IParceiroRuralContext context)
		{
			_context = context;
		}

		[HttpGet]
		[Route]
		public IHttpActionResult List([FromUri] IronBug.Pagination.QueryFilter filter)
		{
			IQueryable<Cidade> query = _context.Cidades;

			if (!string.IsNullOrWhiteSpace(filter.Search))
				query = query.Where(q => q.Nome.Contains(filter.Search));

			var page = query.Paginate(filter);
			// Nome and Uf are the sort fields a client may request.
			page.AddSorterField(q => q.Nome);
			page.AddSorterField(q => q.Uf);

			return Page<CidadeViewModel>(page);
		}

		[HttpPost]
		[Route]
		public IHttpActionResult Save([FromBody] CidadeViewModel viewModel)
		{
			var model = viewModel.Map().To<Cidade>();

			// Validation runs on the mapped model; an empty or over-50-character name is rejected
			// before anything is written.
			if (string.IsNullOrEmpty(model.Nome))
				return Error("O nome do cidade é obrigatório");

			if (model.Nome.Length > 50)
				return Error("O nome do cidade deve ter no máximo 50 caracteres");

			// AddOrUpdate matches on the key, so an existing id updates that city and a new one
			// inserts it.
			_context.Cidades.AddOrUpdate(model);

			_context.SaveChanges();

			return Success("Cidade salva com sucesso");
		}

		[HttpDelete]
		[Route("{id}")]
		public IHttpActionResult Remove(int id)
		{
			var cidade = _context.Cidades.Find(id);

			if (cidade == null)
				return NotFound();

			_context.Cidades.Remove(cidade);

			_context.SaveChanges();

			return Success("Cidade removido com sucesso");
		}

		[HttpGet]
		[Route]
		public IHttpActionResult Get(int id)
		{
			var cidade = _context.Cidades.Find(id);

			// A missing id reaches the mapper as null rather than returning NotFound.
			return Map<CidadeViewModel>(cidade);
		}

		[HttpGet]
		[Route("ListarEstados")]
		public IHttpActionResult ListarEstados()
		{
			// Grouping by Uf yields each state once, sorted alphabetically, drawn only from states
			// that have at least one city.
			var uf = _context.Cidades.GroupBy(q => q.Uf).OrderBy(q => q.Key).Select(q => q.Key);

			return Success(uf);
		}

		[HttpGet]
		[Route("ListarPorEstado/{uf}")]
		public IHttpActionResult ListarPorEstado(string uf)
		{
			// Exact match on Uf, so the value must use the same case and form as stored.
			var cidades = _context.Cidades.AsNoTracking().Where(q => q.Uf == uf);

			return Map<CidadeViewModel[]>(cidades);
		}
	}
}
