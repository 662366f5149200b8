/*
 * Persists the apontamentos of the second GOP analysis of a PreFormalisticaBndes. Salvar replaces
 * the stored set for one pre-formalisation by deleting rows whose Id is not sent and upserting
 * every sent row in a single SaveChanges. Ajustar handles only attachments in one
 * TransactionScope: it first deletes stored attachments of rows sent without one, then saves each
 * sent attachment, uploads its file and points the row at it through IdAnexo. The
 * pre-formalisation comes from the first element, so First throws on an empty array.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GerenciamentoDeArquivo;

namespace ParceiroRural.Domain.PreFormalisticasBndes
{
	internal sealed class SalvadorDeApontamentoDaSegundaAnaliseNaGopBndes : ISalvadorDeApontamentoDaSegundaAnaliseNaGopBndes
	{
		private readonly IParceiroRuralContext _context;
		/// <summary>
		/// Taken once in the constructor, so all dates set by one instance are equal.
		/// </summary>
		private readonly DateTime _data;

		public SalvadorDeApontamentoDaSegundaAnaliseNaGopBndes(IParceiroRuralContext context)
		{
			_context = context;
			_data = DateTime.Now;
		}

		public void Salvar(ApontamentoDaSegundaAnaliseNaGopBndes[] apontamentos, int idUsuario)
		{
			var idPreFormalisticaBndes = apontamentos.First().IdPreFormalisticaBndes;
			var estadoAtualDaPreFormalistica = _context.ApontamentosDaSegundaAnaliseNaGopBndes.Where(q => q.IdPreFormalisticaBndes == idPreFormalisticaBndes);
			var idsAtuais = estadoAtualDaPreFormalistica.Select(q => q.Id).ToList();
			// Rows with Id 0 or less are new. Example: stored {8,9}, incoming {9,0}: 8 is removed,
			// 9 updated and the 0 row inserted.
			var idsNovos = apontamentos.Where(q => q.Id > 0).Select(q => q.Id).ToList();
			var idsARemover = idsAtuais.Except(idsNovos);

			_context.ApontamentosDaSegundaAnaliseNaGopBndes.RemoveRange(estadoAtualDaPreFormalistica.Where(q => idsARemover.Contains(q.Id)));

			foreach (var apontamento in apontamentos)
			{
				// An unset DateTime equals MinValue, so existing dates are kept.
				if (apontamento.Data == DateTime.MinValue)
				{
					apontamento.Data = _data;
				}

				if (apontamento.Anexo != null)
				{
					// Here the attachment's DataCriacao is always overwritten, unlike in Ajustar.
					apontamento.Anexo.DataCriacao = _data;
				}

				apontamento.IdUsuarioQueApontou = idUsuario;
				_context.ApontamentosDaSegundaAnaliseNaGopBndes.AddOrUpdate(apontamento);
			}

			_context.SaveChanges();
		}

		public async Task Ajustar(ApontamentoDaSegundaAnaliseNaGopBndes[] apontamentos, int idUsuario)
		{
			var idPreFormalisticaBndes = apontamentos.First().IdPreFormalisticaBndes;
			var estadoAtualDaPreFormalistica = _context.ApontamentosDaSegundaAnaliseNaGopBndes.Where(q => q.IdPreFormalisticaBndes == idPreFormalisticaBndes);

			// Enabled async flow keeps the ambient transaction across the await on UploadAsync;
			// without Complete the writes inside roll back.
			using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
			{
				foreach (var apontamento in apontamentos.Where(q => q.Anexo == null))
				{
					// A match means the caller removed an attachment that is still stored.
					var apontamentoDoEstadoAtual = estadoAtualDaPreFormalistica.FirstOrDefault(q => q.Id == apontamento.Id && q.Anexo != null);

					if (apontamentoDoEstadoAtual != null)
					{
						_context.Anexos.Remove(apontamentoDoEstadoAtual.Anexo);
						apontamento.IdAnexo = default;
						_context.ApontamentosDaSegundaAnaliseNaGopBndes.AddOrUpdate(apontamento);
					}
				}

				// Commits the deletions before any new attachment is saved.
				_context.SaveChanges();

				foreach (var apontamento in apontamentos.Where(q => q.Anexo != null))
				{
					var anexo = apontamento.Anexo;

					if (anexo.DataCriacao == DateTime.MinValue)
					{
						anexo.DataCriacao = _data;
					}

					anexo.IdAnexoNecessario = default;
					_context.Anexos.AddOrUpdate(anexo);
					// Each attachment is saved on its own so its Id is available for the row
					// below.
					_context.SaveChanges();

					if (apontamento.Anexo.Arquivo != null)
					{
						await apontamento.Anexo.Arquivo.UploadAsync();
					}

					// The row is then linked by IdAnexo only, not by the navigation.
					apontamento.Anexo = null;
					apontamento.IdAnexo = anexo.Id;
					apontamento.IdUsuarioQueAnexou = idUsuario;
					_context.ApontamentosDaSegundaAnaliseNaGopBndes.AddOrUpdate(apontamento);
					_context.SaveChanges();
				}

				scope.Complete();
			}
		}
	}
}
