/*
 * Loads document identifiers from an uploaded text file into the
 * AssociadoUtilizouInsumosMelririoMundoAtual table, replacing whatever the table held before.
 * ExecutarAsync first reads every line and keeps only those starting with a run of digits, dots,
 * slashes or hyphens followed by a semicolon. It then truncates the table and inserts the
 * collected rows in a single SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Transactions;
using System.Web;
using TelroZa.Context;

namespace TelroZa.BLL.Acoes.AcoesDeImportacoes
{
    public sealed class AcaoImportarRelatorioMelririo : IAcao
    {
        private readonly HttpPostedFileBase _postedFile;
        private readonly ParceiroRuralDataContext _db;

        public AcaoImportarRelatorioMelririo(HttpPostedFileBase postedFile)
        {
            _db = BancoDados.GetDataContext();
            _postedFile = postedFile;
        }

        public async Task ExecutarAsync()
        {
            List<AssociadoUtilizouInsumosMelririoMundoAtual> documentos = new();

            // The group captures everything before the first semicolon, so "123.456.789-00;Nome"
            // yields "123.456.789-00", while "abc;x" or a line with no semicolon is skipped.
            Regex validacaoDaLinha = new (@"^([0-9./-]+);.*$", RegexOptions.Compiled);

            using (StreamReader sr = new StreamReader(_postedFile.InputStream))
            {
                while (!sr.EndOfStream)
                {
                    string registro = await sr.ReadLineAsync();

                    if (registro != null && validacaoDaLinha.IsMatch(registro))
                    {
                        string documento = validacaoDaLinha.Match(registro).Groups[1].Value;

                        documentos.Add(new AssociadoUtilizouInsumosMelririoMundoAtual { Documento = documento });
                    }
                }
            }

            // Suppress runs the truncate and the insert outside any ambient transaction. An empty
            // or fully non-matching file still truncates the table and leaves it empty.
            using (TransactionScope transacoes = new TransactionScope(TransactionScopeOption.Suppress))
            {
                _db.ExecuteCommand("TRUNCATE TABLE AssociadoUtilizouInsumosMelririoMundoAtual");

                _db.AssociadoUtilizouInsumosMelririoMundoAtuals.InsertAllOnSubmit(documentos);
                _db.SubmitChanges();

                transacoes.Complete();
            }

            await Task.CompletedTask;
        }
    }
}
