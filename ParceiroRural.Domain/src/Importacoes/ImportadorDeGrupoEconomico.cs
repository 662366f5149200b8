using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using IronBug.Helpers;
using IntHelper = IronBug.Helpers.IntHelper;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GruposEconomicos;
using ParceiroRural.Domain.Helpers;
using StringHelper = ParceiroRural.Domain.Helpers.StringHelper;

namespace ParceiroRural.Domain.Importacoes
{
  /// <summary>
  /// Rebuilds economic groups and their members from report lines that match the pattern, grouping
  /// rows by their five-digit group number. The first row of a number creates the group with that
  /// row's name, and every matching row adds one member.
  /// </summary>
  public sealed class ImportadorDeGrupoEconomico : ImportadorBase, IImportadorDeGrupoEconomico
  {
    private readonly IParceiroRuralContext _context;

    /// <summary>
    /// Captures a five-digit group number, the group name, a seven-character account, the member
    /// name, and needs two digits and a space after them. The greedy (.+) groups extend as far as
    /// the rest of the pattern still matches.
    /// </summary>
    private readonly Regex _regex = new(@"([0-9]{5}) (.+) ([0-9-]{7}) (.+) [0-9]{2} ", RegexOptions.Compiled);

    public ImportadorDeGrupoEconomico(IParceiroRuralContext context)
    {
      _context = context;
    }

    protected override void LerLinhas(IEnumerable<string> linhas)
    {
      var lista = new List<GrupoEconomico>();
      foreach (var linha in linhas)
      {
        var match = _regex.Match(linha);

        if (match.Success)
        {
          var numero = IntHelper.ToInt(match.Groups[1].Value, 0);
          var nome = match.Groups[2].Value;
          var contaCorrente = StringHelper.AccountFormat(match.Groups[3].Value);
          var nomeAssociado = match.Groups[4].Value.Trim();

          // Later rows with the same number add members only; the group name they carry is not
          // used.
          var familia = lista.FirstOrDefault(q => q.Numero == numero);
          if (familia == null)
          {
            familia = new GrupoEconomico
            {
              Nome   = nome,
              Numero = numero
            };
            lista.Add(familia);
          }

          // Sets the back reference so EF links the member to the new group on insert.
          familia.AssociadosDoGrupoEconomico.Add(new GrupoEconomicoAssociado
          {
            Nome = nomeAssociado,
            ContaCorrente = contaCorrente,
            GrupoEconomico = familia
          });
        }
      }

      // The member table is truncated and the existing groups removed before the new ones are added.
      _context.Database.ExecuteSqlCommand("TRUNCATE TABLE GrupoEconomicoAssociado");
      _context.GruposEconomicos.RemoveRange(_context.GruposEconomicos.ToList());
      _context.GruposEconomicos.AddRange(lista);
      _context.SaveChanges();
    }
  }
}
