/*
 * Removes the link rows between a cell-typing analysis and its attachments, then passes the
 * attachment ids to AnexoBLL.ExcluirSeNaoTiverVinculos. Both public entry points build a list of
 * link rows and hand it, with the data context, to the private Excluir, which does the delete.
 */
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using TelroZa.Context;

namespace TelroZa.BLL
{
    public static class AnaliseCelulaDigitacaoAnexoBLL
    {
        /// <summary>
        /// The ids are read before the delete. An empty list returns before anything is submitted.
        /// </summary>
        private static void Excluir(List<AnaliseCelulaDigitacaoAnexo> analiseAnexos, ParceiroRuralDataContext db)
        {
            var idAnexos = analiseAnexos.Select(p => p.IdAnexo).ToArray();

            if (!idAnexos.Any())
            {
                return;
            }

            // The link rows are submitted before the ids are passed on, so the attachment step
            // runs after the deletes reach the database.
            db.AnaliseCelulaDigitacaoAnexos.DeleteAllOnSubmit(analiseAnexos);
            db.SubmitChanges();

            AnexoBLL.ExcluirSeNaoTiverVinculos(db, idAnexos);
        }

        public static void Excluir(int idAnaliseCelulaDigitacao, params int[] idAnexo)
        {
            ParceiroRuralDataContext db = BancoDados.GetDataContext();

            // Suppress runs the delete outside any ambient transaction.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress))
            {
                Excluir(db.AnaliseCelulaDigitacaoAnexos
                    .Where(a => a.IdAnaliseCelulaDigitacao == idAnaliseCelulaDigitacao && idAnexo.Contains(a.IdAnexo))
                    .ToList(), db);

                scope.Complete();
            }
        }

        /// <summary>
        /// Removes links whose attachment belongs to a non-multiple category listed in
        /// novaCategoria. For example, with novaCategoria [5], an attachment with IdAnexoNecessario
        /// 5 is removed when its category has Multiplo false and kept when Multiplo is true.
        /// </summary>
        internal static void ExcluirAnaliseTecnicaAnexosInvalidos(AnaliseCelulaDigitacao analise, ParceiroRuralDataContext db, int[] novaCategoria)
        {
            Excluir(analise.AnaliseCelulaDigitacaoAnexos
                .Where(a => a.Anexo.IdAnexoNecessario != null
                    && !a.Anexo.AnexoNecessario.Multiplo
                    && novaCategoria.Contains(a.Anexo.IdAnexoNecessario.Value))
                .ToList(), db);
        }
    }
}
