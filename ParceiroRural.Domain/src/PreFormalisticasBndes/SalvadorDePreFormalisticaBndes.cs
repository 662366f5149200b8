/*
 * Submits a PreFormalisticaBndes: in one TransactionScope it stamps and upserts the record, moves
 * the proposta to BndesPrimeiraAnaliseNaGop, writes a Historico entry and calls
 * PropostaHelper.LiberarCheckout, then sends the first GOP analysis email. The private steps read
 * fields set at the start of Salvar, so they run only after it and one instance serves one call at
 * a time.
 */
using System;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.PreFormalisticasBndes
{
	internal sealed class SalvadorDePreFormalisticaBndes : ISalvadorDePreFormalisticaBndes
	{
		private readonly IParceiroRuralContext _context;
		private readonly IEnviadorDeEmail _enviadorDeEmail;
		private readonly DateTime _data;
		private Proposta _proposta;
		private PreFormalisticaBndes _preFormalisticaBndes;
		private int _idUsuario;

		public SalvadorDePreFormalisticaBndes(IParceiroRuralContext context, IEnviadorDeEmail enviadorDeEmail)
		{
			_context = context;
			_enviadorDeEmail = enviadorDeEmail;
			_data = DateTime.Now;
		}

		public void Salvar(PreFormalisticaBndes preFormalisticaBndes, int idUsuario)
		{
			_idUsuario = idUsuario;
			_preFormalisticaBndes = preFormalisticaBndes;
			// First throws if no proposta matches IdProposta, before any write.
			_proposta = _context.Propostas.First(q => q.Id == preFormalisticaBndes.IdProposta);

			using (var scope = new TransactionScope())
			{
				SalvarPreFormalisticaBndes();
				AtualizarStatus();
				SalvarHistorico(preFormalisticaBndes);
				PropostaHelper.LiberarCheckout(_proposta);
				// Saves whatever is still pending after the helper call.
				_context.SaveChanges();
				scope.Complete();
			}

			// Runs after the scope is disposed, so the email goes out only when every step inside
			// completed without an exception.
			_enviadorDeEmail.EncaminharParaBndesPrimeiraAnaliseNaGop(_proposta);
		}

		private void SalvarPreFormalisticaBndes()
		{
			_preFormalisticaBndes.Data = _data;
			_preFormalisticaBndes.IdUsuario = _idUsuario;
			_context.PreFormalisticasBndes.AddOrUpdate(_preFormalisticaBndes);
			_context.SaveChanges();
		}

		private void AtualizarStatus()
		{
			// _proposta was loaded through the context, so this change is tracked and saved here.
			_proposta.Status = StatusDaProposta.BndesPrimeiraAnaliseNaGop;
			_context.SaveChanges();
		}

		private void SalvarHistorico(PreFormalisticaBndes preFormalisticaBndes)
		{
			var historico = new Historico()
			{
				IdProposta = preFormalisticaBndes.IdProposta,
				IdUsuario = _idUsuario,
				Data = _data,
				AcaoDaProposta = AcaoDaProposta.BndesPrimeiraAnaliseNaGop,
			};

			_context.Historicos.Add(historico);
			_context.SaveChanges();
		}
	}
}
