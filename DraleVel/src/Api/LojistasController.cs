using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Logs;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;
using System.Linq;
using System.Web.Http;
using System.Data.Entity;
using IronBug.Mappers;
using IronBug.Pagination;
using DraleVel.Services;
using System.Collections.Generic;
using ParceiroRural.Domain.Relatorios.Enums;

namespace DraleVel.Api
{
	[RoutePrefix("api/Lojistas/{id?}")]
	public sealed class LojistasController : BaseApiController
	{
		private readonly IParceiroRuralContext _context;
		private readonly SessionService _sessionService;
		private readonly ISalvadorDeLojista _salvador;
		private readonly IGeradorDeLog _geradorDeLog;

		public LojistasController(SessionService sessionService, IParceiroRuralContext context, ISalvadorDeLojista salvador, IGeradorDeLog geradorDeLog)
		{
			_sessionService = sessionService;
			_context = context;
			_salvador = salvador;
			_geradorDeLog = geradorDeLog;
		}

		[HttpGet, Route]
		public IHttpActionResult Get(int id)
		{
			var query = _context.Lojistas.Include(q => q.Usuario).Include(q => q.Usuario.Telefones);

			var usuario = _sessionService.Usuario;

			if (usuario.ELojista && usuario.IdLoja.HasValue)
			{
				var idLoja = usuario.IdLoja.Value;

				query = query.Where(q => q.IdLoja == idLoja);
			}

			var lojista = query.First(q => q.IdUsuario == id);

			return Ok(new
			{
				lojista.IdUsuario,
				lojista.IdLoja,
				lojista.Matriz,
				lojista.Excluido,
				Usuario = new
				{
					lojista.Usuario.Id,
					lojista.Usuario.Nome,
					lojista.Usuario.Login,
					lojista.Usuario.Email,
					lojista.Usuario.Ativo,
					DataDoUltimoLogin = lojista.Usuario.DataDoUltimoLogin.ToString(),
					Telefones = lojista.Usuario.Telefones.Select(q => new
					{
						q.Id,
						q.IdUsuario,
						q.Numero
					}).ToList()
				}
			});
		}

		[HttpGet, Route]
		public IHttpActionResult List([FromUri] LojistaFilter filter)
		{            
			var query = _context.Lojistas
				.Include(q => q.Usuario)
				.Include(q => q.Loja)
				.AsNoTracking();


			if (!string.IsNullOrWhiteSpace(filter.Search))
			{
				query = query.Where(q => q.Usuario.Nome.Contains(filter.Search) || q.Usuario.Email.Contains(filter.Search));
			}

			if (filter.Ativo != null && filter.Ativo != TipoDeFiltroNullBoolean.Todos)
			{
				var ativo = filter.Ativo == TipoDeFiltroNullBoolean.Sim;

				query = query.Where(q => q.Excluido == !ativo);
			}

			if (filter.IdLoja.HasValue)
			{
				query = query.Where(q => q.IdLoja == filter.IdLoja);
			}

			var usuario = _sessionService.Usuario;

			if (usuario.ELojista)
			{
				if (usuario.IdLoja.HasValue)
				{
					query = query.Where(q => q.IdLoja == usuario.IdLoja.Value);
				}
			}

			var paged = query.Paginate(filter);

			paged.AddSorterField<string>(q => q.Usuario.Nome);

			var viewModel = paged.ToList().Select(q => new
			{
				q.IdUsuario,
				IDLoja = q.Loja.Nome,
				q.Usuario.Nome,
				Email = q.Usuario.Email,
				Ativo = !q.Excluido,
				Matriz = q.Matriz
			});

			return Ok(new
			{
				lojistas = viewModel,
				total = paged.Total
			});
		}

		[HttpPost, Route]
		public IHttpActionResult Save([FromBody] LojistaViewModel viewModel)
		{
			var lojista = IronBug.Mappers.AutoMapperHelper.Map(viewModel).To<Lojista>();
			var usuario = _sessionService.Usuario;

			if (usuario.ELojista && usuario.IdLoja.HasValue)
			{
				var idLoja = usuario.IdLoja.Value;
				var idUsuario = lojista.IdUsuario;

				if (_context.Lojistas.Any(q => q.IdUsuario == idUsuario && q.IdLoja != idLoja))
				{
					return NotFound();
				}
			}

			if (usuario.ELojista && usuario.EMatrizDoLojista)
			{
				if (usuario.IdLoja.HasValue)
				{
					lojista.IdLoja = usuario.IdLoja.Value;
				}
			}

			_salvador.Salvar(lojista);

			return Success("Lojista salvo com sucesso");
		}

		[HttpDelete, Route]
		public IHttpActionResult Remove(int id)
		{
			var lojista = _context.Lojistas.Find(id);

			if (lojista == null)
			{
				return NotFound();
			}

			var usuario = _sessionService.Usuario;

			if (usuario.ELojista && usuario.IdLoja.HasValue && lojista.IdLoja != usuario.IdLoja.Value)
			{
				return NotFound();
			}

			lojista.Excluido = true;

			_context.SaveChanges();

			_geradorDeLog.Gerar("Removeu o usuário " + lojista.Usuario.Nome);

			return Success("Lojista removido com sucesso");
		}


	}
}
