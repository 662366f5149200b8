/*
 * Replaces the DisponivelParaLiberacao table with account and amount pairs taken from the report
 * lines that match the pattern; all other lines are ignored. ImportadorBase.Importar supplies
 * every line of the file.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MundoAtual;
using StringHelper = ParceiroRural.Domain.Helpers.StringHelper;

namespace ParceiroRural.Domain.Importacoes;

internal class ImportacaoDeValoresDisponiveisParaLiberacao : ImportadorBase, IImportacaoDeValoresDisponiveisParaLiberacao
{
  private readonly IParceiroRuralContext _context;

  /// <summary>
  /// Needs a line starting with five digits, a hyphen and one digit, such as "12345-6", then a
  /// space, some text, a space, and an amount of digits, commas and dots at the very end. Because
  /// the middle .+ is greedy, the amount is the last space-separated token.
  /// </summary>
  private readonly Regex _regex = new("^(?<ContaCorrente>[0-9]{5}-[0-9]) .+ (?<Valor>[0-9,.]+)$", RegexOptions.Compiled);

  public ImportacaoDeValoresDisponiveisParaLiberacao(IParceiroRuralContext context)
  {
    _context = context;
  }

  protected override void LerLinhas(IEnumerable<string> linhas)
  {
    var lista = new List<DisponivelParaLiberacao>();
    foreach (var linha in linhas)
    {
      var match = _regex.Match(linha);

      if (match.Success)
      {
        var contaCorrente = StringHelper.AccountFormat(match.Groups["ContaCorrente"].Value);
        var valor         = DecimalHelper.ToDecimal(match.Groups["Valor"].Value, App.CulturaPadrao);
        lista.Add(new DisponivelParaLiberacao
        {
          ContaCorrente = contaCorrente,
          Valor = valor
        });
      }
    }

    // The TRUNCATE runs at once as raw SQL, while the new rows reach the database only at
    // SaveChanges.
    _context.Database.ExecuteSqlCommand("TRUNCATE TABLE DisponivelParaLiberacao");
    _context.DisponiveisParaLiberacao.AddRange(lista);
    _context.SaveChanges();
  }
}
