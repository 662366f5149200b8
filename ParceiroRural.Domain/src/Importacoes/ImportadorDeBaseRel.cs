#nullable enable

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MundoAtual;
using StringHelper = ParceiroRural.Domain.Helpers.StringHelper;

namespace ParceiroRural.Domain.Importacoes
{
  /// <summary>
  /// Rebuilds AssociadoMundoAtual from a semicolon-separated file after a header line, with one row
  /// per current account. The first row for an account wins, and values such as reciprocities and
  /// risk are given fixed defaults.
  /// </summary>
  public sealed class ImportadorDeBaseRel : ImportadorBase, IImportadorDeBaseRel
  {
    private List<AssociadoMundoAtual>? _associados;
    private IParceiroRuralContext? _context;
    /// <summary>
    /// en-US is needed so the English day and month abbreviations in the date column parse.
    /// </summary>
    private readonly CultureInfo _cultureInfo = new("en-US");
    /// <summary>
    /// Matches every non-digit, so Replace keeps only the digits.
    /// </summary>
    private readonly Regex _somenteNumeros = new(@"[^\d]", RegexOptions.Compiled);

    public ImportadorDeBaseRel(IParceiroRuralContext context)
    {
      _context = context;
    }

    protected override void LerLinhas(IEnumerable<string> linhas)
    {
      _associados = new List<AssociadoMundoAtual>();

      foreach (var linha in linhas.Skip(1))
      {
        var colunas = linha.Split(';');
        var nome = colunas[0].Trim();
        // Requires exactly this format, including the two spaces before the year; any other text
        // throws and stops the import before the truncate.
        var associadoDesde = DateTime.ParseExact(colunas[1], "ddd MMM dd HH:mm:ss  yyyy", _cultureInfo);
        // For example "1234-5" becomes "12345" and then "012345" before AccountFormat is applied.
        var numeroDaConta = _somenteNumeros.Replace(colunas[4], "").PadLeft(6, '0');
        var contaCorrente = StringHelper.AccountFormat(numeroDaConta);
        var limiteCheque = DecimalHelper.ToDecimal(colunas[2], App.CulturaPadrao);
        var capitalSocial = DecimalHelper.ToDecimal(colunas[3], App.CulturaPadrao);

        // Linear search per row; a repeated account keeps the values of its first row.
        if (_associados.Any(q => q.ContaCorrente == contaCorrente))
        {
          continue;
        }

        _associados.Add(new AssociadoMundoAtual
        {
          Nome           = nome,
          ContaCorrente  = contaCorrente,
          AssociadoDesde = associadoDesde,
          Reciprocidades = 0,
          CapitalSocial  = capitalSocial,
          LimiteCheque   = limiteCheque,
          Risco          = ""
        });
      }

      _context!.Database.ExecuteSqlCommand("TRUNCATE TABLE AssociadoMundoAtual");
      _context.AssociadosDoMundoAtual.AddRange(_associados);
      _context.SaveChanges();
    }
  }
}
