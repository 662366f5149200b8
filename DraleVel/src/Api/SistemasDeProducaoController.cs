using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.SistemasDeProducao;
using ParceiroRural.Domain.SistemasDeProducao.Enums;
using ParceiroRural.Domain.ViewModels;
using System.Data.Entity;
using ParceiroRural.Domain.ViewModels.AnalisesDaSureg;

namespace DraleVel.Api
{
    [RoutePrefix("api/SistemasDeProducao/{id?}")]
	public sealed class SistemasDeProducaoController : BaseApiController
	{
		private readonly IParceiroRuralContext _context;
		private readonly ISalvadorDeSistemaDeProducao _salvador;

		public SistemasDeProducaoController(IParceiroRuralContext context, ISalvadorDeSistemaDeProducao salvador)
		{
			_context = context;
			_salvador = salvador;
		}
			
		[HttpGet, Route]
        public IHttpActionResult List([FromUri]QueryFilter filter)
        {
            // TiposDeCultura is loaded eagerly because the view model maps the culture types of
            // each system.
            IQueryable<SistemaDeProducao> query = _context.SistemasDeProducao.Include(q=>q.TiposDeCultura);
            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.Nome.Contains(filter.Search));

		    var queryResult = query.Paginate(filter);

			queryResult.AddSorterField<string>(q => q.Nome);
			queryResult.AddSorterField<int>(q => q.Codigo);

           return Page<SistemaDeProducaoViewModel>(queryResult, true);
        }

		[HttpPost, Route]
		public IHttpActionResult Save([FromBody]SistemaDeProducaoViewModel viewModel)
		{
			var sistema = viewModel.Map().To<SistemaDeProducao>();
			// Saving goes through the injected saver rather than AddOrUpdate, so any rules it
			// applies to systems are kept.
			_salvador.Salvar(sistema);

			return Success( "Sistema de produção salvo com sucesso" );
		}

		[HttpDelete, Route]
		public IHttpActionResult Remove(int id)
		{
			var regime = _context.SistemasDeProducao.Find(id);
			if (regime == null)
				return NotFound();

			_context.SistemasDeProducao.Remove(regime);
			_context.SaveChanges();

			return Success("Sistema de produção removido com sucesso");
		}

		[HttpGet, Route]
		public IHttpActionResult Get(int id)
		{
			// Unlike Remove, a missing id is not turned into NotFound here; null is passed to Map.
			var sistema = _context.SistemasDeProducao.FirstOrDefault(q => q.Id == id);
			return Map<SistemaDeProducaoViewModel>(sistema);
		}

		[HttpGet, Route("~/api/SistemasDeProducao/ListarPorTipo/{tipo}")]
		public IHttpActionResult ListarPortipo(TipoDeSistemaDeProducao tipo)
		{
			var query = _context.SistemasDeProducao.Where(q=>q.Tipo == tipo);
			return Map<SistemaDeProducaoViewModel[]>(query);
		}

		[HttpGet, Route("~/api/SistemasDeProducao/ListarDisponiveisNaProposta/{id}")]
		public IHttpActionResult ListarPorSubcultura(int id)
		{
			var proposta = _context.Propostas.Find(id);
			if (proposta == null)
				return NotFound();
			// Find returns null for an unknown proposal id, which is answered with NotFound.
			// Only systems linked to the culture type of the proposal's
			// subculture are returned.
			var query = _context.SistemasDeProducao.Where(q => q.TiposDeCultura.Any(t=>t.Id == proposta.TipoDeSubcultura.IdTipoCultura));
			return Map<SistemaDeProducaoSimpleRequest[]>(query);
		}
	}
}
