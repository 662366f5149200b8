using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.TiposDeLimite;
using ParceiroRural.Domain.ViewModels;
using System.Data.Entity.Migrations;

namespace DraleVel.Api
{
	/// <summary>
	/// The optional id in the prefix lets list, save, get and delete share one route.
	/// </summary>
	[RoutePrefix("api/TiposDeLimite/{id?}")]
	public sealed class TiposDeLimiteController : BaseApiController
	{
		private readonly IParceiroRuralContext _context;

		public TiposDeLimiteController(IParceiroRuralContext context)
		{
			_context = context;
		}

		[HttpGet, Route]
		public IHttpActionResult List([FromUri]QueryFilter filter)
		{
			IQueryable<TipoDeLimite> query = _context.TiposDeLimite.AsNoTracking();

			if (!string.IsNullOrWhiteSpace(filter.Search))
			{
				// Search matches any part of the identification text; a blank search lists
				// everything.
				query = query.Where(q => q.Identificacao.Contains(filter.Search));
			}

			var pagedQuery = query.ToPagedQuery(filter);
			pagedQuery.AddSorterField<string>(q => q.Identificacao);

			return Page<TipoDeLimiteViewModel>(pagedQuery);
		}

		[HttpPost, Route]
		public IHttpActionResult Add([FromBody]TipoDeLimiteViewModel viewModel)
		{
			var tipoDeLimite = viewModel.Map().To<TipoDeLimite>();
			// AddOrUpdate inserts when the key is new and overwrites every mapped column when it
			// exists, so one POST covers both create and edit.
			_context.TiposDeLimite.AddOrUpdate(tipoDeLimite);
			_context.SaveChanges();

			return Success("Tipo de limite salvo com sucesso");
		}

		[HttpDelete, Route]
		public IHttpActionResult Remove(int id)
		{
			var tipoDeLimite = _context.TiposDeLimite.Find(id);

			if (tipoDeLimite == null)
			{
				return this.NotFound();
			}

			// Removal is a hard delete, unlike crop types, which go through an excluidor.
			_context.TiposDeLimite.Remove(tipoDeLimite);
			_context.SaveChanges();

			return Success("Tipo de limite removido com sucesso");
		}

		[HttpGet, Route]
		public IHttpActionResult Get(int id)
		{
			var tipoDeLimite = _context.TiposDeLimite.AsNoTracking().FirstOrDefault(q => q.Id == id);
			// When no record matches, the null result is passed to Map as it is.
			return Map<TipoDeLimiteViewModel>(tipoDeLimite);
		}
	}
}
