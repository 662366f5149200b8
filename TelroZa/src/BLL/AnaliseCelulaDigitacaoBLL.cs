/*
 * Creates or updates the single cell-typing analysis of a proposal and optionally attaches files
 * to it. Salvar looks the analysis up by IdProposta. It inserts the analysis when none exists, and
 * otherwise copies three fields onto the stored row. It then reloads the row and hands it to
 * AdicionarAnexos. AdicionarAnexos first deletes existing attachments in the same non-multiple
 * categories, adds the new ones, submits, and only then uploads the file contents.
 */
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Threading.Tasks;
using DraleVel.Enumeradores;
using TelroZa.Context;
using PrivatraUtil3.Linq;

namespace TelroZa.BLL
{
    public static class AnaliseCelulaDigitacaoBLL
    {
        public static async Task Salvar(AnaliseCelulaDigitacao analise, List<Anexo> anexos = null)
        {
            ParceiroRuralDataContext db = BancoDados.GetDataContext();

            // SingleOrDefault throws if a proposal has more than one analysis row.
            AnaliseCelulaDigitacao result = Selecionar(analise.IdProposta, db);

            // TransactionScopeAsyncFlowOption.Enabled lets the scope flow across the await below;
            // Suppress keeps the work outside any ambient transaction.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress, TransactionScopeAsyncFlowOption.Enabled))
            {
                if (result == null)
                {
                    Salvar(analise, db);
                }
                else
                {
                    // Only these three fields are taken from the incoming object when a row
                    // already exists.
                    result.NumeroCedulaSiac = analise.NumeroCedulaSiac;
                    result.VencimentoCedulaSiac = analise.VencimentoCedulaSiac;
                    result.DataDaAprovacaoDeCredito = analise.DataDaAprovacaoDeCredito;
                    db.SubmitChanges();
                }

                if (anexos != null)
                {
                    // The analysis is reloaded by proposal, so the attachments go onto the stored
                    // row in both the insert and the update case.
                    await AdicionarAnexos(Selecionar(analise.IdProposta, db), anexos, db);
                }

                scope.Complete();
            }
        }

        private static async Task AdicionarAnexos(AnaliseCelulaDigitacao analise, List<Anexo> anexos, ParceiroRuralDataContext db)
        {
            if(!anexos.Any())
            {
                return;
            }

            // Attachments without a category are left out, so they never cause existing links to
            // be removed.
            var novaCategoria = anexos.Where(q => q.IdAnexoNecessario.HasValue).Select(a => a.IdAnexoNecessario.Value).ToArray();
            AnaliseCelulaDigitacaoAnexoBLL.ExcluirAnaliseTecnicaAnexosInvalidos(analise, db, novaCategoria);

            foreach (Anexo anexo in anexos)
            {
                // Each attachment is tagged with the associate of the analysis' proposal.
                anexo.IdAssociado = analise.Proposta.IdAssociado;
                analise.AnaliseCelulaDigitacaoAnexos.Add(new AnaliseCelulaDigitacaoAnexo
                {
                    Anexo = anexo
                });
            }

            db.SubmitChanges();

            // The upload runs after SubmitChanges, so the database rows exist before any file
            // content is sent.
            await ArquivoDeReferenciaHelper.UploadAsync(anexos.Select(q => q.Arquivo));
        }

        private static AnaliseCelulaDigitacao Selecionar(int idProposta, ParceiroRuralDataContext db)
        {
            return db.AnaliseCelulaDigitacaos.SingleOrDefault(a => a.IdProposta == idProposta);
        }

        internal static void Salvar(AnaliseCelulaDigitacao analise, ParceiroRuralDataContext db)
        {
            // The creation time comes from the local server clock and is set only on insert.
            analise.DataCriacao = System.DateTime.Now;
            Generic.Save(db, analise);
        }

        public static List<AnexoNecessario> AnexosNecessarios()
        {
            return AnexoNecessarioBLL.ListarPorLocalUso(LocalUsoAnexo.CelulaDigitacao);
        }
    }
}
