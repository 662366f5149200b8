/*
 * Replaces the LimiteDoCartao table with one row per line of a semicolon-separated file after its
 * header line. It reads the account from index 9 and the limit from index 16, and it skips any
 * line whose limit is zero.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MundoAtual;
using StringHelper = ParceiroRural.Domain.Helpers.StringHelper;

namespace ParceiroRural.Domain.Importacoes
{
  public sealed class ImportacaoDoLimiteDoCartao : ImportadorBase, IImportacaoDoLimiteDoCartao
  {
    private readonly IParceiroRuralContext _context;

    public ImportacaoDoLimiteDoCartao(IParceiroRuralContext context)
    {
      _context = context;
    }

    protected override void LerLinhas(IEnumerable<string> linhas)
    {
      var lista = new List<LimiteDoCartao>();

      foreach (var linha in linhas.Skip(1))
      {
        // Split on ';' alone: the limit keeps its decimal comma.
        var colunas = linha.Split(';');
        var contaCorrente = StringHelper.AccountFormat(colunas[9]);
        var limite = DecimalHelper.ToDecimal(colunas[16], App.CulturaPadrao);
        // Zero limits are left out, so accounts with no limit have no row in the table.
        if (limite == decimal.Zero)
        {
          continue;
        }

        lista.Add(new LimiteDoCartao
        {
          ContaCorrente = contaCorrente,
          Valor = limite
        });
      }

      // Gives the truncate and the bulk insert up to 3600 seconds before the command times out.
      _context.Database.CommandTimeout = 3600;
      _context.Database.ExecuteSqlCommand("TRUNCATE TABLE LimiteDoCartao");
      _context.LimitesDoCartao.AddRange(lista);
      _context.SaveChanges();
    }
  }
}
