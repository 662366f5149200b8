using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.RegimesDeCriacao;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    /// <summary>
    /// The optional id segment lets the list, save, get and delete actions share one prefix; the
    /// verb and the presence of id choose the action.
    /// </summary>
    [RoutePrefix("api/RegimesDeCriacao/{id?}")]
	public sealed class RegimesDeCriacaoController : BaseApiController
	{
		private readonly IParceiroRuralContext _context;

		public RegimesDeCriacaoController(IParceiroRuralContext context)
		{
			_context = context;
		}
			
		[HttpGet, Route]
        public IHttpActionResult List([FromUri]QueryFilter filter)
        {
            IQueryable<RegimeDeCriacao> query = _context.RegimesDeCricao;

            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.Nome.Contains(filter.Search));

		    // Sorter fields are registered after paging is set up, so only the name and
		    // animals-per-hectare columns can be sorted on.
		    var queryResult = query.Paginate(filter);

			queryResult.AddSorterField<string>(q => q.Nome);
			queryResult.AddSorterField<int?>(q => q.AnimaisPorHectare);

           return Page<RegimeDeCriacaoViewModel>(queryResult);
        }

		[HttpPost, Route]
		public IHttpActionResult Save([FromBody]RegimeDeCriacaoViewModel viewModel)
		{
			var regime = viewModel.Map().To<RegimeDeCriacao>();
			// AddOrUpdate matches on the key, so a view model with an existing id overwrites that
			// row and one without an id inserts a new one.
			_context.RegimesDeCricao.AddOrUpdate(regime);
			_context.SaveChanges();

			return Success("Regime de criação salvo com sucesso");
		}

		[HttpDelete, Route]
		public IHttpActionResult Remove(int id)
		{
			var regime = _context.RegimesDeCricao.Find(id);
			if (regime == null)
				return NotFound();

			_context.RegimesDeCricao.Remove(regime);
			_context.SaveChanges();

			return Success("Regime de criação removido com sucesso");
		}

		[HttpGet, Route]
		public IHttpActionResult Get(int id)
		{
			var regime = _context.RegimesDeCricao.Find(id);
			return Map<RegimeDeCriacaoViewModel>(regime);
		}

		[HttpGet, Route("~/api/RegimesDeCriacao/ListarTodos")]
		public IHttpActionResult ListarTodas()
		{
			// Unpaged and ordered by name, meant for dropdowns that need every regime.
			var query = _context.RegimesDeCricao.OrderBy(q=>q.Nome);
			return Map<RegimeDeCriacaoViewModel[]>(query);
		}
	}
}
