/*
 * Unlinks attachments from proposals and links new ones. Deleting first removes the attachments'
 * analysis rows when the proposal's status allows it. It then deletes the proposal links and their
 * referenced files, and finally removes attachments left with no links. Saving first clears older
 * attachments in the same single-attachment category, then stores the link and loads and uploads
 * its file. The database steps run in a TransactionScope that suppresses any ambient transaction.
 */
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Propostas.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using TelroZa.Context;
using PrivatraUtil3.Linq;

namespace TelroZa.BLL
{
	public static class PropostaAnexoBLL
	{
		public static void Excluir(int idProposta, params int[] idAnexo)
		{
			ParceiroRuralDataContext db = BancoDados.GetDataContext();
			Proposta proposta = db.Propostas.Find(idProposta);

			// The allowed statuses are the union of the Sureg and data-entry analysis groups plus
			// Notificação_Apólice, cast to int so they can be compared with proposta.Status.
			var idPropostaStatusPermitido = StatusDaPropostaAgrupado
				.AnaliseSureg
				.Union(StatusDaPropostaAgrupado.AnaliseCelulaDigitacao)
				.Union(new[] { StatusDaProposta.Notificação_Apólice })
				.Cast<int>();

			using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
			{
				if (idPropostaStatusPermitido.Contains(proposta.Status))
				{
					var anexosEmAnaliseSureg = db.AnaliseSuregAnexos
						.Where(q => idAnexo.Contains(q.IdAnexo));

					// Checking Any first avoids calling SubmitChanges when there is nothing to
					// delete.
					if (anexosEmAnaliseSureg.Any())
					{
						db.AnaliseSuregAnexos.DeleteAllOnSubmit(anexosEmAnaliseSureg);
						db.SubmitChanges();
					}

					var anexosEmAnaliseCelulaDigitacao = db.AnaliseCelulaDigitacaoAnexos
						.Where(q => idAnexo.Contains(q.IdAnexo));

					if (anexosEmAnaliseCelulaDigitacao.Any())
					{
						db.AnaliseCelulaDigitacaoAnexos.DeleteAllOnSubmit(anexosEmAnaliseCelulaDigitacao);
						db.SubmitChanges();
					}
				}

				// Only links of this proposal whose attachment id was passed are deleted. Ids with
				// no link are ignored.
				Excluir(
					db.PropostaAnexos.Where(p => p.IdProposta == idProposta && idAnexo.Contains(p.IdAnexo)).ToList(),
					db);

				transaction.Complete();
			}
		}

		/// <summary>
		/// The order matters. The ids are copied before the links are deleted, and SubmitChanges
		/// runs before ExcluirSeNaoTiverVinculos, so that check sees the links as already gone.
		/// </summary>
		internal static void Excluir(List<PropostaAnexo> propostaAnexos, ParceiroRuralDataContext db)
		{
			ArquivoDeReferenciaHelper.Excluir(propostaAnexos.Select(q => q.Anexo.Arquivo));
			int[] idAnexo = propostaAnexos.Select(p => p.IdAnexo).ToArray();
			db.PropostaAnexos.DeleteAllOnSubmit(propostaAnexos);
			db.SubmitChanges();
			AnexoBLL.ExcluirSeNaoTiverVinculos(db, idAnexo);
		}

		public static async Task Salvar(PropostaAnexo propostaAnexo)
		{
			ParceiroRuralDataContext db = BancoDados.GetDataContext();
			Anexo anexo = AnexoBLL.Selecionar(propostaAnexo.IdAnexo, db);

			using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Suppress))
			{
				// Before the new link is saved, older attachments in the same non-multiple
				// category are removed, so that category holds one attachment. An attachment
				// with no IdAnexoNecessario skips this step.
				if(anexo.IdAnexoNecessario != null)
					ExcluirPropostaAnexosInvalidos(PropostaBLL.Selecionar(propostaAnexo.IdProposta, db), db, anexo.IdAnexoNecessario.Value);
				propostaAnexo.Save(db);
				transaction.Complete();
			}

			// Loading and uploading run after the transaction scope is disposed, one after the
			// other.
			await ArquivoDeReferenciaHelper.CarregarAsync(propostaAnexo.Anexo.Arquivo);
			await ArquivoDeReferenciaHelper.UploadAsync(propostaAnexo.Anexo.Arquivo);
		}

		public static void ExcluirPropostaAnexosInvalidos(Proposta proposta, ParceiroRuralDataContext db, params int[] novaCategoria)
		{
			// Matches links whose attachment has a category, where that category is not Multiplo
			// and is one of novaCategoria. For example, with novaCategoria {7} and two links in a
			// non-multiple category 7, both are removed.
			List<PropostaAnexo> paInvalidas = proposta.PropostaAnexos.Where(a => a.Anexo.IdAnexoNecessario != null && a.Anexo.AnexoNecessario.Multiplo == false && novaCategoria.Contains(a.Anexo.IdAnexoNecessario.Value)).ToList();

			int[] idAnexo = paInvalidas.Select(p => p.IdAnexo).ToArray();

			// With no match it returns before any file is deleted or any SubmitChanges call is
			// made.
			if (!idAnexo.Any())
				return;

			ArquivoDeReferenciaHelper.Excluir(paInvalidas.Select(q => q.Anexo.Arquivo));
			db.PropostaAnexos.DeleteAllOnSubmit(paInvalidas);
			db.SubmitChanges();
			AnexoBLL.ExcluirSeNaoTiverVinculos(db, idAnexo);
		}
	}
}
