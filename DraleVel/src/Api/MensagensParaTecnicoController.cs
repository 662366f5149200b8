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
	[RoutePrefix("api/MensagensParaTecnico/{id?}")]
	public sealed class MensagensParaTecnicoController : BaseApiController
	{
		private readonly IParceiroRuralContext _context;

		public MensagensParaTecnicoController(IParceiroRuralContext context)
		{
			_context = context;
		}

		[HttpGet, Route]
		public IHttpActionResult All()
		{
			var itens = _context.MensagensParaTecnico.ToList();

			foreach (TipoDeMensagemSms tipo in Enum.GetValues(typeof(TipoDeMensagemSms)))
			{
				if (itens.FirstOrDefault(q => q.Id == tipo) == null)
				{
					itens.Add(new MensagemParaTecnico { Id = tipo });
				}
			}

			return Map<MensagemParaTecnicoViewModel[]>(itens);
		}

		[HttpPost, Route]
		public IHttpActionResult Save([FromBody] MensagemParaTecnicoViewModel[] viewModel)
		{
			var itens = AutoMapperHelper.Map(viewModel).To<MensagemParaTecnico[]>();

			foreach (var item in itens)
			{
				if (item.Mensagem == null)
				{
					item.Mensagem = "";
				}

				_context.MensagensParaTecnico.AddOrUpdate(item);
			}

			_context.SaveChanges();

			return Success("Mensagens salvas com sucesso");
		}
	}
}
