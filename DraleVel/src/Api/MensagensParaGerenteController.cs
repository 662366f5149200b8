using System;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Mensageria.Enums;
using ParceiroRural.Domain.ViewModels;
using System.Data.Entity.Migrations;

namespace DraleVel.Api
{
	[RoutePrefix("api/MensagensParaGerente/{id?}")]
	public sealed class MensagensParaGerenteController : BaseApiController
	{
		private readonly IParceiroRuralContext _context;

		public MensagensParaGerenteController(IParceiroRuralContext context)
		{
			_context = context;
		}

		[HttpGet, Route]
		public IHttpActionResult All()
		{
			var itens = _context.MensagensParaGerente.ToList();

			foreach (TipoDeMensagemSms tipo in Enum.GetValues(typeof(TipoDeMensagemSms)))
			{
				if (itens.FirstOrDefault(q => q.Id == tipo) == null)
				{
					itens.Add(new MensagemParaGerente { Id = tipo });
				}
			}

			return Map<MensagemParaGerenteViewModel[]>(itens);
		}

		[HttpPost, Route]
		public IHttpActionResult Save([FromBody] MensagemParaGerenteViewModel[] viewModel)
		{
			var itens = AutoMapperHelper.Map(viewModel).To<MensagemParaGerente[]>();

			foreach (var item in itens)
			{
				if (item.Mensagem == null)
				{
					item.Mensagem = "";
				}

				_context.MensagensParaGerente.AddOrUpdate(item);
			}

			_context.SaveChanges();

			return Success("Mensagens salvas com sucesso");
		}
	}
}
