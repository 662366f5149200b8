/*
 * Removes links between kits and attachments, then passes the affected attachment ids to AnexoBLL.
 * Excluir deletes one link by its kit and attachment pair. ExcluirPropostaAnexosInvalidos deletes
 * the selected links of a kit, using the caller's data context.
 */
using System.Linq;
using System.Transactions;
using System.Web.Mvc;
using TelroZa.Context;
using TelroZa.Models;
using PrivatraUtil3;

namespace TelroZa.BLL
{
    public static class KitAnexoBLL
    {
        #region public methods

        public static void Excluir(int idKit, int idAnexo)
        {
            var db = BancoDados.GetDataContext();

            // Suppress runs the work outside any ambient transaction, so SubmitChanges commits the
            // link deletion before the AnexoBLL call.
            using (var transaction = new TransactionScope(System.Transactions.TransactionScopeOption.Suppress))
            {
                // Single throws if the kit and attachment pair has no link.
                db.KitAnexos.DeleteOnSubmit(db.KitAnexos.Single(k => k.IdKit == idKit && k.IdAnexo == idAnexo));
                db.SubmitChanges();

                AnexoBLL.ExcluirSeNaoTiverVinculos(db, new[] { idAnexo });
                transaction.Complete();
            }
        }

        public static void ExcluirPropostaAnexosInvalidos(Kit kit, ParceiroRuralDataContext db, int[] novaCategoria)
        {
            // Selects links whose attachment has a required-attachment id that is in novaCategoria
            // and whose required attachment is not Multiplo. These are the links deleted below.
            var mantemAnexos = kit.KitAnexos.Where(a => a.Anexo.IdAnexoNecessario.HasValue && !a.Anexo.AnexoNecessario.Multiplo && novaCategoria.Contains(a.Anexo.IdAnexoNecessario.Value)).ToList();
            int[] anexosParaManter = mantemAnexos.Select(p => p.IdAnexo).ToArray();

            // Returns with no database call when nothing matched.
            if (!anexosParaManter.Any()) return;

            db.KitAnexos.DeleteAllOnSubmit(mantemAnexos);
            db.SubmitChanges();

            AnexoBLL.ExcluirSeNaoTiverVinculos(db, anexosParaManter);
        }
        #endregion
    }
}
