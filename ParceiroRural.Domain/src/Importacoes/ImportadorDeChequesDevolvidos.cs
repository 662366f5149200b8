#nullable enable

using System.Collections.Generic;
using System.Text.RegularExpressions;
using IronBug.Helpers;
using IntHelper = IronBug.Helpers.IntHelper;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MundoAtual;
using StringHelper = ParceiroRural.Domain.Helpers.StringHelper;

namespace ParceiroRural.Domain.Importacoes
{
  /// <summary>
  /// Replaces the ChequeDevolvido table with account and quantity pairs from the report lines that
  /// match the pattern; all other lines are skipped.
  /// </summary>
  public sealed class ImportadorDeChequesDevolvidos : ImportadorBase, IImportadorDeChequesDevolvidos
  {
    private readonly IParceiroRuralContext _context;

    /// <summary>
    /// Group 1 takes seven digits or hyphens, such as "12345-6". Group 2 takes a number between
    /// spaces. A trailing amount of at least three digits, commas or dots must end the line for it
    /// to match.
    /// </summary>
    private readonly Regex _regex = new(@"([0-9-]{7}).* ([0-9]+) .+ ([0-9,.]{3,})$", RegexOptions.Compiled);

    public ImportadorDeChequesDevolvidos(IParceiroRuralContext context)
    {
      _context = context;
    }

    protected override void LerLinhas(IEnumerable<string> linhas)
    {
      var lista = new List<ChequeDevolvido>();
      foreach (var linha in linhas)
      {
        var match = _regex.Match(linha);

        if (match.Success)
        {
          var contaCorrente = StringHelper.AccountFormat(match.Groups[1].Value);
          // A quantity that cannot be parsed turns into the fallback 0.
          var quantidade = IntHelper.ToInt(match.Groups[2].Value, 0);

          lista.Add(new ChequeDevolvido
          {
            ContaCorrente = contaCorrente,
            Quantidade = quantidade
          });
        }
      }

      // Runs as raw SQL right away; the new rows are written only at SaveChanges.
      _context.Database.ExecuteSqlCommand("TRUNCATE TABLE ChequeDevolvido");
      foreach (var chequeDevolvido in lista)
      {
        _context.ChequesDevolvidos.Add(chequeDevolvido);
      }

      _context.SaveChanges();
    }
  }
}
