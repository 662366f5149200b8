/*
 * Persists the apontamentos of the first GOP analysis of a PreFormalisticaBndes. Salvar
 * synchronises the whole set: stored rows absent from the input are deleted and the rest are
 * upserted with AddOrUpdate. Ajustar reconciles only attachments, deleting those the caller
 * dropped, then saving new ones, uploading their files and relinking by IdAnexo, all in one
 * TransactionScope. Both read the pre-formalisation from the first element, so First throws on an
 * empty array.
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
	internal sealed class SalvadorDeApontamentoDaPrimeiraAnaliseNaGopBndes : ISalvadorDeApontamentoDaPrimeiraAnaliseNaGopBndes
	{
		private readonly IParceiroRuralContext _context;
		/// <summary>
		/// Captured once at construction, so every record stamped by one instance shares the same
		/// timestamp.
		/// </summary>
		private readonly DateTime _data;

		public SalvadorDeApontamentoDaPrimeiraAnaliseNaGopBndes(IParceiroRuralContext context)
		{
			_context = context;
			_data = DateTime.Now;
		}

		public void Salvar(ApontamentoDaPrimeiraAnaliseNaGopBndes[] apontamentos, int idUsuario)
		{
			var idPreFormalisticaBndes = apontamentos.First().IdPreFormalisticaBndes;
			var estadoAtualDaPreFormalistica = _context.ApontamentosDaPrimeiraAnaliseNaGopBndes.Where(q => q.IdPreFormalisticaBndes == idPreFormalisticaBndes);
			var idsAtuais = estadoAtualDaPreFormalistica.Select(q => q.Id).ToList();
			// Ids of 0 or less are new rows and stay out of this list. Example: stored {5,6,7},
			// incoming {6,0}: 5 and 7 are deleted, 6 is updated and the 0 row is inserted.
			var idsNovos = apontamentos.Where(q => q.Id > 0).Select(q => q.Id).ToList();
			var idsARemover = idsAtuais.Except(idsNovos);

			_context.ApontamentosDaPrimeiraAnaliseNaGopBndes.RemoveRange(estadoAtualDaPreFormalistica.Where(q => idsARemover.Contains(q.Id)));

			foreach (var apontamento in apontamentos)
			{
				// MinValue is an unset DateTime, so only missing dates are stamped.
				if (apontamento.Data == DateTime.MinValue)
				{
					apontamento.Data = _data;
				}

				if (apontamento.Anexo != null)
				{
					apontamento.Anexo.DataCriacao = _data;
				}

				apontamento.IdUsuarioQueApontou = idUsuario;

				_context.ApontamentosDaPrimeiraAnaliseNaGopBndes.AddOrUpdate(apontamento);
			}

			_context.SaveChanges();
		}

		public async Task Ajustar(ApontamentoDaPrimeiraAnaliseNaGopBndes[] apontamentos, int idUsuario)
		{
			var idPreFormalisticaBndes = apontamentos.First().IdPreFormalisticaBndes;
			var estadoAtualDaPreFormalistica = _context.ApontamentosDaPrimeiraAnaliseNaGopBndes.Where(q => q.IdPreFormalisticaBndes == idPreFormalisticaBndes);

			// Async flow lets the ambient transaction follow the awaits below; if anything throws
			// before Complete, the scope's database writes roll back.
			using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
			{
				foreach (var apontamento in apontamentos.Where(q => q.Anexo == null))
				{
					// Queries per appointment for a stored row with the same Id that still has an
					// attachment.
					var apontamentoDoEstadoAtual = estadoAtualDaPreFormalistica.FirstOrDefault(q => q.Id == apontamento.Id && q.Anexo != null);

					if (apontamentoDoEstadoAtual != null)
					{
						_context.Anexos.Remove(apontamentoDoEstadoAtual.Anexo);
						apontamento.IdAnexo = default;
						_context.ApontamentosDaPrimeiraAnaliseNaGopBndes.AddOrUpdate(apontamento);
					}
				}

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
					// Saved before linking so anexo.Id holds the stored key.
					_context.SaveChanges();

					if (apontamento.Anexo.Arquivo != null)
					{
						await apontamento.Anexo.Arquivo.UploadAsync();
					}

					// Clearing the navigation makes the upsert rely on IdAnexo alone.
					apontamento.Anexo = null;
					apontamento.IdAnexo = anexo.Id;
					apontamento.IdUsuarioQueAnexou = idUsuario;
					_context.ApontamentosDaPrimeiraAnaliseNaGopBndes.AddOrUpdate(apontamento);
					_context.SaveChanges();
				}

				scope.Complete();
			}
		}
	}
}
