/*
 * Rebuilds the Bacen table from a delimited credit report. Valid rows are added up in memory per
 * document from column 5, and columns 18 to 29 are summed into a total. Columns 18 to 22 also go
 * into a short-term custeio total when column 13 is CUSTEIO, and columns 23 to 29 go into an
 * above-360 total. The table is then truncated, and the added-up rows are inserted and saved.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Text.RegularExpressions;
using IronBug.Helpers;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MundoAtual;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Importacoes
{
    public sealed class ImportacaoDeBacen : ImportadorBase, IImportacaoDeBacen
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// A line counts as data only if it holds a CPF- or CNPJ-like number such as
        /// 12.345.678/0001-90 or 123.456.789-01. Other lines, such as headers, are skipped.
        /// </summary>
        private readonly Regex _validacaoDaLinha = new Regex(@"[0-9]{2,3}\.[0-9]{3}\.[0-9]{3}[0-9/-]{2,8}", RegexOptions.Compiled);

        public ImportacaoDeBacen(IParceiroRuralContext context)
        {
            _context = context;
        }

        protected override void LerLinhas(IEnumerable<string> linhas)
        {
            var dictionary = new Dictionary<string, Bacen>();
            foreach (var linha in linhas)
            {
                if (linha == null || !_validacaoDaLinha.IsMatch(linha)) continue;
                // The separator is chosen per line: more than 30 semicolons means
                // semicolon-separated, otherwise comma-separated. Quotes are removed before
                // splitting.
                var c = linha.Count(q => q == ';') > 30 ? ';' : ',';
                var partes = linha.Replace("\"", "").Split(c);
                
                var documento = partes[5].Trim();
                // Several lines for the same document add into one Bacen object.
                var bacen = dictionary.GetValueOrDefault(documento);
                if (bacen == null)
                {
                    bacen = new Bacen { Documento = documento };
                    dictionary.Add(documento, bacen);
                }

                // For example, a CUSTEIO line with 100 in column 20 and 50 in column 25 adds 150
                // to the total, 100 to BacenCusteioAte360 and 50 to BacenAcimaDe360.
                for (var i = 18; i <= 29; i++)
                {
                    var valor = partes[i].ToDecimal(App.CulturaPadrao);
                    bacen.BacenTotal += valor;
                    if (i >= 18 && i <= 22 && string.Equals(partes[13], "CUSTEIO", System.StringComparison.OrdinalIgnoreCase)) bacen.BacenCusteioAte360 += valor;
                    if (i >= 23 && i <= 29) bacen.BacenAcimaDe360 += valor;
                }
            }

            // The table is emptied only after the whole file has been parsed, so an exception
            // while parsing leaves the existing rows in place.
            _context.Database.ExecuteSqlCommand("TRUNCATE TABLE Bacen");

            foreach (var item in dictionary)
            {
                _context.Bacens.AddOrUpdate(item.Value);
            }

            _context.SaveChanges();
        }
    }
}
