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
	[RoutePrefix("api/MensagensParaAssociado/{id?}")]
	public sealed class MensagensParaAssociadoController : BaseApiController
	{
		private readonly IParceiroRuralContext _context;

		public MensagensParaAssociadoController(IParceiroRuralContext context)
		{
			_context = context;
		}

		[HttpGet, Route]
		public IHttpActionResult All()
		{
			var itens = _context.MensagensParaAssociado.ToList();

			foreach (TipoDeMensagemSms tipo in Enum.GetValues(typeof(TipoDeMensagemSms)))
			{
				if (itens.FirstOrDefault(q => q.Id == tipo) == null)
				{
					itens.Add(new MensagemParaAssociado { Id = tipo });
				}
			}

			return Map<MensagemParaAssociadoViewModel[]>(itens);
		}

		[HttpPost, Route]
		public IHttpActionResult Save([FromBody] MensagemParaAssociadoViewModel[] viewModel)
		{
			var itens = AutoMapperHelper.Map(viewModel).To<MensagemParaAssociado[]>();

			foreach (var item in itens)
			{
				if (item.Mensagem == null)
				{
					item.Mensagem = "";
				}

				_context.MensagensParaAssociado.AddOrUpdate(item);
			}

			_context.SaveChanges();

			return Success("Mensagens salvas com sucesso");
		}
	}
}
