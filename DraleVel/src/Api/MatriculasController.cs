using System.Data.Entity;
using System.Linq;
using System.Web.Http;
using ParceiroRural.Context;
using ParceiroRural.Domain.AnalisesTecnica.Enums;
using ParceiroRural.Domain.AnexosDaMatricula;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels.NovasPropostas;

namespace DraleVel.Api
{
	[RoutePrefix("api/Matriculas/{id?}")]
	public sealed class MatriculasController : BaseApiController
	{

		private readonly IParceiroRuralContext _context;

		public MatriculasController(IParceiroRuralContext context)
		{
			_context = context;
		}

		[HttpGet, Route("~/Matriculas/ListarHistorico/{idProposta}")]
		public IHttpActionResult Historico(int idProposta)
		{
			var idUsuario = Usuario.Id;

			var matriculas = _context.Propostas.First(q => q.Id == idProposta).Associado.Propostas.Where(q => q.AnaliseTecnica != null)
				.SelectMany(q => q.AnalisesTecnicaMatriculas)
				.Select(q => q.Matricula)
				.Where(q => q.MatriculasSuprimidas.All(s => s.IdTecnicoAgronomo != idUsuario))
				.Select(q => new
				{
					q.Id,
					q.Numero,
					OficioId = q.IdOficio,
					Cidade = q.Oficio.Cidade.Nome,
					Oficio = q.Oficio.Descricao,
					AreaTotal = q.AreaTotal
				}).ToList();

			return Success(matriculas);
		}

		[HttpGet, Route("~/Matriculas/Suprimir/{numero}/{idOficio}")]
		public IHttpActionResult Suprimir(string numero, int idOficio)
		{
			var idUsuario = Usuario.Id;

			foreach (var matricula in _context.Matriculas.Where(q => q.IdOficio == idOficio && q.Numero == numero && !q.MatriculasSuprimidas.Any(s => s.IdTecnicoAgronomo == idUsuario)))
			{
				_context.MatriculasSuprimidas.Add(new ParceiroRural.Domain.AnalisesTecnica.MatriculaSuprimida
				{
					IdMatricula = matricula.Id,
					IdTecnicoAgronomo = idUsuario
				});
			}

			_context.SaveChanges();

			return Ok();
		}


		[HttpGet, Route("~/Matriculas/Selecionar/{numero}/{idOficio}/{tipo}")]
		public IHttpActionResult Selecionar(string numero, int idOficio, TipoDeMatricula tipo)
		{
			var matricula = _context.Matriculas
				.Include(q => q.AnexosDaMatricula)
				.FirstOrDefault(q => q.IdOficio == idOficio && q.Numero == numero);

			if (matricula == null)
			{
				return Ok();
			}

			var viewModel = NovaPropostaResponse.MatriculaResponse.Converter(tipo, matricula);

			return Ok(viewModel);
		}

	}
}
