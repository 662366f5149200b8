/*
 * Rebuilds the Comprometimento table from a text report grouped by account. A header line such as
 * "12345-6 - JOAO SILVA" opens a new record. After it, "Avalista" and "Mutuario" lines decide
 * whether the following "Total" lines fill the guarantor balance or the borrower balance. Records
 * are collected in a list, then the table is truncated and all collected records are inserted in
 * one save.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MundoAtual;

namespace ParceiroRural.Domain.Importacoes
{
    public sealed class ImportacaoDeComprometimento : ImportadorBase, IImportacaoDeComprometimento
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// A section flag shared across lines and blocks: it keeps its last value until another
        /// Avalista or Mutuario line appears.
        /// </summary>
        private bool _mutuario;
        private readonly Regex _regexCabecalho = new Regex(@"(?<ContaCorrente>\d{5}-\d) - (?<Nome>[\p{L} ]+)", RegexOptions.Compiled);
        /// <summary>
        /// Captures the number after the last space that follows "Total"; for example "Total geral
        /// 1.234,56" gives "1.234,56".
        /// </summary>
        private readonly Regex _regexTotal = new Regex(@"Total.+ (?<Total>[0-9,.]+)", RegexOptions.Compiled);
        private readonly List<Comprometimento> _comprometimentos = new List<Comprometimento>();

        public ImportacaoDeComprometimento(IParceiroRuralContext context)
        {
            _context = context;
        }

        protected override void LerLinhas(IEnumerable<string> linhas)
        {
            Comprometimento detalhe = null;
            foreach (var linha in linhas)
            {
                if (_regexCabecalho.IsMatch(linha))
                {
                    // A block is stored when the next header begins; the last one after the loop.
                    if(detalhe != null)
                        _comprometimentos.Add(detalhe);
                    var match = _regexCabecalho.Match(linha);
                    detalhe = new Comprometimento
                    {
                        ContaCorrente = match.Groups["ContaCorrente"].Value,
                        Nome = match.Groups["Nome"].Value.Trim()
                    };
                }

                // Lines before the first header are ignored.
                if (detalhe == null) continue;
                if (linha.Contains("Avalista")) _mutuario = false;
                if(linha.Contains("Mutuario")) _mutuario = true;

                if (!_regexTotal.IsMatch(linha)) continue;
                
                // Parsed with App.CulturaPadrao. If a block has several totals in the same
                // section, the last one wins.
                var total = _regexTotal.Match(linha).Groups["Total"].Value.ToDecimal(App.CulturaPadrao);
                if (_mutuario)
                {
                    detalhe.Saldo = total;
                }
                else
                {
                    detalhe.SaldoAvalista = total;
                }
            }

            if (detalhe != null)
                _comprometimentos.Add(detalhe);

            // The truncation runs after parsing, so the table is emptied only once the whole
            // report has been read without an exception.
            _context.Database.ExecuteSqlCommand("TRUNCATE TABLE Comprometimento");
            _context.Comprometimentos.AddRange(_comprometimentos);
            _context.SaveChanges();
        }
    }
}
