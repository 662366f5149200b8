/*
 * Maintains the attachment pendencies of a proposal. Salvar syncs the stored set with a given
 * list, AtualizarReenvios records files resubmitted for existing pendencies, and
 * AtualizarMarcacoes marks attachments as pending or finishes their pendencies. Each method uses
 * its own data context and saves with a single submit at the end.
 */
using System.Transactions;
using TelroZa.Context;
using TelroZa.Components;
using System.Linq;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using DraleVel.Domain.Excecoes;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using PrivatraUtil3.Reflection;
using DraleVel.Models;
using DraleVel.Enumeradores;
using System.Linq.Expressions;
using PrivatraUtil3;
using PrivatraUtil3.Linq;

namespace TelroZa.BLL
{
    public static class PendenciaAnexoBLL
    {

        /// <summary>
        /// Input items are matched to stored pendencies by proposal id and attachment id. Matches
        /// are updated, unmatched items are inserted, and stored pendencies of idProposta that
        /// match no item are deleted. For example, with stored ids 4 and 5 and an input matching
        /// only 5 plus one new item, 5 is updated, the new item is inserted and 4 is deleted.
        /// Matching uses each item's IdProposta, not the parameter.
        /// </summary>
        public static void Salvar(int idProposta, IEnumerable<PendenciaAnexo> pendenciasAnexos)
        {
            ParceiroRuralDataContext db = BancoDados.GetDataContext();
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                db = db ?? BancoDados.GetDataContext();

                List<int> idsParaExcluir = db.PendenciaAnexos.Where(p => p.IdProposta == idProposta).Select(p => p.Id).ToList();

                foreach (PendenciaAnexo pendenciaAnexoNew in pendenciasAnexos)
                {
                    PendenciaAnexo pendenciaAnexoAtual = db.PendenciaAnexos.FirstOrDefault(p => p.IdProposta == pendenciaAnexoNew.IdProposta
                                                                                             && p.IdAnexo == pendenciaAnexoNew.IdAnexo);
                    if (pendenciaAnexoAtual == null)
                    {
                        db.PendenciaAnexos.InsertOnSubmit(pendenciaAnexoNew);
                    }
                    else
                    {
                        pendenciaAnexoAtual.IdTipoPendencia = pendenciaAnexoNew.IdTipoPendencia;
                        pendenciaAnexoAtual.Motivo = pendenciaAnexoNew.Motivo;
                        // Removing matched ids leaves only the pendencies absent from the input in
                        // the delete list.
                        idsParaExcluir.Remove(pendenciaAnexoAtual.Id);
                    }
                }
                if (idsParaExcluir.Any())
                {
                    db.PendenciaAnexos.DeleteAllOnSubmit(db.PendenciaAnexos.Where(p => idsParaExcluir.Contains(p.Id)));
                }

                db.SubmitChanges();
                scope.Complete();
            }
        }

        /// <summary>
        /// Each corrected pendency must belong to the proposal, because Single throws otherwise. An
        /// attachment that is a PDF may only be replaced by a PDF. Files are uploaded inside the
        /// loop, and the submit comes after the loop, so an exception on a later item leaves
        /// earlier uploads done and no row changes saved.
        /// </summary>
        public async static Task AtualizarReenvios(int idProposta, IEnumerable<PendenciaAnexo> pendenciasCorrigidas, Usuario usuario)
        {
            ParceiroRuralDataContext db = BancoDados.GetDataContext();
            Proposta proposta = db.Propostas.Load(idProposta);

            foreach (PendenciaAnexo pendenciaCorrigida in pendenciasCorrigidas)
            {
                PendenciaAnexo pendenciaParaAtualizar = proposta.PendenciaAnexos.Single(p => p.Id == pendenciaCorrigida.Id);

                if (pendenciaParaAtualizar.Anexo.EPdf() && (! pendenciaCorrigida.Anexo.EPdf()))
                {
                    throw new ExpectedException($"Anexo { pendenciaParaAtualizar.Anexo.AnexoNecessario.Descricao} deve ser um PDF");
                }

                pendenciaParaAtualizar.IdUsuarioAnexou = usuario.Id;
                pendenciaParaAtualizar.DataAnexado = DateTime.Now;
                // Resetting the status to NaoAnalisado sends the resubmitted file back for
                // analysis.
                pendenciaParaAtualizar.Status = (int)StatusAnexoPendencia.NaoAnalisado;

                // The selector names the content type, file name and binary as the members taken
                // from the corrected attachment.
                ObjectReflection.MergeOnly(pendenciaParaAtualizar.Anexo, pendenciaCorrigida.Anexo, a => new { a.ContentType, a.NomeArquivo, a.Arquivo.Binario });

                await pendenciaParaAtualizar.Anexo.Arquivo.UploadAsync();
            }
            db.SubmitKeepChanges();
        }

        /// <summary>
        /// Each mark uses the stored pendency for that attachment, or else the incoming object,
        /// which has Id 0 and counts as new. SemPendencia finishes an open pendency. Any other type
        /// marks the attachment as pending with status SemAnexo, records the reason and who marked
        /// it, and clears DataFinalizado.
        /// </summary>
        public static void AtualizarMarcacoes(int idProposta, IEnumerable<PendenciaAnexo> pendenciasMarcadas, Usuario usuario)
        {
            ParceiroRuralDataContext db = BancoDados.GetDataContext();
            Proposta proposta = db.Propostas.Load(idProposta);

            foreach (PendenciaAnexo pendenciaMarcada in pendenciasMarcadas)
            {
                PendenciaAnexo pendenciaEditada = proposta.PendenciaParaAnexo(pendenciaMarcada.IdAnexo) ?? pendenciaMarcada;

                bool pendenciaEhNova = (pendenciaEditada.Id == 0);

                if (pendenciaMarcada.IdTipoPendencia == TipoDePendencia.SemPendencia)
                {
                    // Skipping avoids inserting a pendency that has no pendency, and avoids
                    // rewriting the finish date of one already finished.
                    if (pendenciaEhNova || pendenciaEditada.Status == (int)StatusAnexoPendencia.Finalizado)
                    {
                        continue;
                    }
                    pendenciaEditada.SetStatus(StatusAnexoPendencia.Finalizado);
                    pendenciaEditada.DataFinalizado = DateTime.Now;
                }
                else
                {
                    pendenciaEditada.DataMarcadoComoPendencia = DateTime.Now;
                    pendenciaEditada.IdColaboradorMarcouComoPendencia = usuario.Id;
                    pendenciaEditada.Motivo = pendenciaMarcada.Motivo;
                    pendenciaEditada.IdTipoPendencia = pendenciaMarcada.IdTipoPendencia;
                    pendenciaEditada.SetStatus(StatusAnexoPendencia.SemAnexo);
                    pendenciaEditada.DataFinalizado = null;
                }

                if (pendenciaEhNova)
                {
                    // New pendencies are added to the proposal's collection so that the submit
                    // inserts them.
                    proposta.PendenciaAnexos.Add(pendenciaEditada);
                }
            }
            db.SubmitChanges();
        }
    }
}
