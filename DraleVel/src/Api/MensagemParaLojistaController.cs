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
	[RoutePrefix("api/MensagensParaLojista/{id?}")]
	public sealed class MensagemParaLojistaController : BaseApiController
	{
		private readonly IParceiroRuralContext _context;

		public MensagemParaLojistaController(IParceiroRuralContext context)
		{
			_context = context;
		}

		[HttpGet, Route]
		public IHttpActionResult All()
		{
			var itens = _context.MensagensParaLojista.AsNoTracking().ToList();

			foreach (TipoDeMensagemSms tipo in Enum.GetValues(typeof(TipoDeMensagemSms)))
			{
				if (itens.FirstOrDefault(q => q.Id == tipo) == null)
				{
					itens.Add(new MensagemParaLojista { Id = tipo });
				}
			}

			return Map<MensagemParaLojistaViewModel[]>(itens);
		}

		[HttpPost, Route]
		public IHttpActionResult Save([FromBody] MensagemParaLojistaViewModel[] viewModel)
		{
			var itens = AutoMapperHelper.Map(viewModel).To<MensagemParaLojista[]>();

			foreach (var item in itens)
			{
				if (item.Mensagem == null)
				{
					item.Mensagem = "";
				}

				_context.MensagensParaLojista.AddOrUpdate(item);
			}

			_context.SaveChanges();

			return Success("Mensagens salvas com sucesso");
		}
	}
}
