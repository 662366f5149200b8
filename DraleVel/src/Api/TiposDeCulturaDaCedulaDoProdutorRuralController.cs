using System.Data.Entity;
using System.Linq;
using System.Web.Http;
using IronBug.Pagination;
using ParceiroRural.Domain.ViewModels.TiposDeCulturaDaCedulaDeProdutorRural;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using IronBug.Helpers;

namespace DraleVel.Api
{
	/// <summary>
	/// Routes here serve crop types of the rural product note.
	/// </summary>
	[RoutePrefix("api/TiposDeCulturaDaCedulaDoProdutorRural")]
	public sealed class TiposDeCulturaDaCedulaDoProdutorRuralController : BaseApiController
	{
        private readonly IParceiroRuralContext _contexto;
		private readonly IExcluidorDeTipoDeCulturaDaCedulaDoProdutorRural _excluidor;

        public TiposDeCulturaDaCedulaDoProdutorRuralController(IParceiroRuralContext contexto, IExcluidorDeTipoDeCulturaDaCedulaDoProdutorRural excluidor)
        {
            _contexto = contexto;
			_excluidor = excluidor;
        }

		[HttpGet]
		[Route("{id}")]
		public IHttpActionResult Buscar(int id)
		{
			// This lookup does not skip deleted records, unlike Listar and Salvar.
			var tipoDeCultura = _contexto.TiposDeCulturaDaCedulaDeProdutorRural
				.Include(q => q.UnidadeDeMedida)
				.FirstOrDefault(q => q.Id == id);

			if (tipoDeCultura == null)
			{
				return NotFound();
			}

			return Ok(TipoDeCulturaDaCedulaDoProdutorRuralViewModel.Converter(tipoDeCultura));
		}

		[HttpGet]
		[Route]
		public IHttpActionResult Listar([FromUri]QueryFilter filtro)
		{
			// Search and paging run in the database; the projection keeps only the four columns
			// the list shows.
			var query = _contexto.TiposDeCulturaDaCedulaDeProdutorRural.AsNoTracking()
				.Include(q => q.UnidadeDeMedida)
				.NaoExcluidos();

			if (!string.IsNullOrWhiteSpace(filtro.Search))
			{
				query = query.Where(q => q.Nome.Contains(filtro.Search));
			}

			var pagedQuery = query.Select(t => new
			{
				t.Id,
				t.Nome,
				t.Grupo,
				t.Ativo
			}).ToPagedQuery(filtro);
			// Sorting by name is registered after paging is set up so the filter can order results
			// by it.
			pagedQuery.AddSorterField<string>(q => q.Nome);

			return Page(pagedQuery);
		}

		[HttpDelete]
		[Route("{id}")]
		public IHttpActionResult Remover(int id)
		{
			var tipoDeCultura = _contexto.TiposDeCulturaDaCedulaDeProdutorRural.Find(id);

			if (tipoDeCultura == null)
			{
				return NotFound();
			}

			// Deletion goes through the injected excluidor, which decides how the record is
			// removed.
			_excluidor.Excluir(tipoDeCultura);

			return Ok("Tipo de cultura da CPR excluído.");
		}

		[HttpPost]
		[Route]
		public IHttpActionResult Salvar(TipoDeCulturaDaCedulaDoProdutorRuralViewModel model)
		{
			// Only records not marked as deleted are looked up, so an id of a deleted or unknown
			// crop type creates a new record instead of updating it.
			var tipoDeCultura =
				_contexto.TiposDeCulturaDaCedulaDeProdutorRural.NaoExcluidos().SingleOrDefault(t => t.Id == model.Id);

			if (tipoDeCultura == null)
			{
				tipoDeCultura = new TipoDeCulturaDaCedulaDoProdutorRural();
				_contexto.TiposDeCulturaDaCedulaDeProdutorRural.Add(tipoDeCultura);
			}

			tipoDeCultura.Nome = model.Nome;
			tipoDeCultura.Grupo = model.Grupo;
			tipoDeCultura.IdUnidadeDeMedida = model.UnidadeDeMedida?.Id;
			tipoDeCultura.Ativo = model.Ativo;
			tipoDeCultura.AreaTotal = model.AreaTotal;
			tipoDeCultura.DataDeColheita = model.DataDeColheita;
			tipoDeCultura.DataDePlantio = model.DataDePlantio;
			tipoDeCultura.FaseDeProducao = model.FaseDeProducao;
			tipoDeCultura.Periodos = model.Periodos;
			tipoDeCultura.PrecoUnitarioEsperado = model.PrecoUnitarioEsperado;
			tipoDeCultura.ProducaoTotal = model.ProducaoTotal;
			tipoDeCultura.ProdutividadeEsperadaPorAnimal = model.ProdutividadeEsperadaPorAnimal;
			tipoDeCultura.ProdutividadeEsperadaPorHectare = model.ProdutividadeEsperadaPorHectare;
			tipoDeCultura.QuantidadeDeAnimais = model.QuantidadeDeAnimais;
			tipoDeCultura.QuantidadeDeProdutoDaCpr = model.QuantidadeDeProdutoDaCpr;
			tipoDeCultura.QuantidadeTotalDeAnimais = model.QuantidadeTotalDeAnimais;
			tipoDeCultura.RegimeDeCriacao = model.RegimeDeCriacao;
			tipoDeCultura.Safras = model.Safras;
			tipoDeCultura.TipoDeAnimal = model.TipoDeAnimal;
			tipoDeCultura.TipoDeOvo = model.TipoDeOvo;

			// The join set is emptied first so the saved list replaces the old one exactly; an
			// empty list in the model leaves the crop with no allowed animal types.
			tipoDeCultura.TiposDeAnimaisPermitidos.Clear();

			if (model.TiposDeAnimaisPermitidos.Any())
			{
				// Ids with no matching animal type are dropped without error, so only existing
				// types get linked.
				var idsDosTiposDeAnimais = model.TiposDeAnimaisPermitidos.Select(t => t.Id).ToArray();
				var tiposDeAnimaisPermitidos =
					_contexto.TiposDeAnimaisDaCedulaDeProdutorRural.Where(t => idsDosTiposDeAnimais.Contains(t.Id)).ToArray();

				tipoDeCultura.TiposDeAnimaisPermitidos.AddRange(tiposDeAnimaisPermitidos);
			}

			_contexto.SaveChanges();

			return Ok();
		}

		[HttpGet]
		[Route("todos")]
		public IHttpActionResult ListarTodos()
		{
			// ToArray runs the query before conversion, because Converter cannot be translated to
			// SQL.
			var query = _contexto.TiposDeCulturaDaCedulaDeProdutorRural.AsNoTracking()
				.Include(q => q.UnidadeDeMedida)
				.NaoExcluidos()
				.Ativos()
				.ToArray()
				.Select(t => TipoDeCulturaDaCedulaDoProdutorRuralViewModel.Converter(t));

			return Ok(query);
		}

		[HttpGet]
		[Route("{id}/tiposDeAnimaisPermitidos")]
		public IHttpActionResult ListarTiposDeAnimaisPermitidos(int id)
		{
			var tipoDeCultura =
				_contexto.TiposDeCulturaDaCedulaDeProdutorRural.AsNoTracking().Include(q => q.TiposDeAnimaisPermitidos)
					.FirstOrDefault(q => q.Id == id);

			if (tipoDeCultura == null)
			{
				return NotFound();
			}

			// Inactive animal types stay linked but are left out of this list.
			var tiposDeAnimaisPermitidos = tipoDeCultura.TiposDeAnimaisPermitidos.Ativos()
				.Select(t => TipoDeAnimalDaCedulaDoProdutorRuralViewModel.Converter(t));

			return Ok(tiposDeAnimaisPermitidos);
		}
	}
}
