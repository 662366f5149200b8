#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MundoAtual;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Importacoes
{
  /// <summary>
  /// Loads the credit-limit report into LimiteDeCreditoMundoAtual and then updates the pre-approval
  /// and risk of active proposals from it. Only rows that match the line pattern and have exactly
  /// 28 columns are used. Limits are summed per document before anything is saved. LerLinhas fills
  /// _limites and ProcessarPropostas reads it, and the single SaveChanges in ProcessarPropostas
  /// writes both.
  /// </summary>
  public sealed class ImportadorDeRelatorioDeLimite : ImportadorBase, IImportadorDeRelatorioDeLimite
  {
    /// <summary>
    /// Maps each limit type's Identificacao to its resource type; ToDictionary throws if two types
    /// share an Identificacao.
    /// </summary>
    private Dictionary<string, TipoDeRecurso>? _tiposDeLimiteValidos;

    private readonly IParceiroRuralContext _context;

    /// <summary>
    /// Needs leading digits, a semicolon, and later a digit, dot or slash.
    /// </summary>
    private readonly Regex _validacaoDaLinha = new("^[0-9]+;.+[0-9.-/]", RegexOptions.Compiled);
    /// <summary>
    /// For example "1_AB2" gives the risk "AB 2" and "1_AB" gives "AB" after Trim; a cell that does
    /// not match gives an empty risk.
    /// </summary>
    private readonly Regex _testarRisco      = new(@"^\d_(?<Risco>\p{L}+)(?<Numero>\d)?", RegexOptions.Compiled);

    private readonly string[] _statusesValidos =
    {
      "VIGENTE"
    };

    /// <summary>
    /// Shared by LerLinhas and ProcessarPropostas.
    /// </summary>
    private readonly List<LimiteDeCreditoMundoAtual> _limites = new();

    public ImportadorDeRelatorioDeLimite(IParceiroRuralContext context)
    {
      _context = context;
    }

    protected override void LerLinhas(IEnumerable<string> linhas)
    {
      _tiposDeLimiteValidos = _context.TiposDeLimite.ToDictionary(q => q.Identificacao, q => q.TipoDeRecurso);
      foreach (var linha in linhas)
      {
        if (linha == null || !_validacaoDaLinha.IsMatch(linha))
        {
          continue;
        }

        var colunas = linha.Split(';');
        if (colunas.Length != 28)
        {
          continue;
        }

        var documento     = colunas[4].Trim();
        // Index 22 holds the limit and index 21 the amount available; "R$" is removed before
        // parsing with the default culture.
        var valorDoLimite = DecimalHelper.ToDecimal(colunas[22].Replace("R$", ""), App.CulturaPadrao);
        var valorTotalDisponivel = DecimalHelper.ToDecimal(colunas[21].Replace("R$", ""), App.CulturaPadrao);

        var matchRisco = _testarRisco.Match(colunas[9]);
        var risco      = (matchRisco.Groups["Risco"].Value + " " + matchRisco.Groups["Numero"].Value).Trim();

        var tipoDeLimite       = colunas[13];
        // Limit types that are not in the table fall back to Outros.
        var possuiTipoDeLimite = _tiposDeLimiteValidos.GetValueOrDefault(tipoDeLimite, TipoDeRecurso.Outros);

        var status = colunas[18].Trim();

        // A row is pre-approved only when its trimmed status is "VIGENTE" and its limit type is
        // known.
        var isPreAprovado = _statusesValidos.Contains(status) && _tiposDeLimiteValidos.ContainsKey(tipoDeLimite);

        var limite = new LimiteDeCreditoMundoAtual
        {
          Documento            = documento,
          Risco                = risco,
          ValorDoLimite        = valorDoLimite,
          ValorTotalDisponivel = valorTotalDisponivel,
          TipoDeRecurso        = possuiTipoDeLimite,
          PreAprovado          = isPreAprovado
        };
        _limites.Add(limite);
      }

      // A document with rows of 1000 and 500 gets 1500 on both rows; a row with 400 available then
      // shows 1100 used.
      var valorTotalDeLimites = _limites
        .GroupBy(q => q.Documento)
        .ToDictionary(q => q.Key, q => q.Sum(s => s.ValorDoLimite));

      foreach (var limite in _limites)
      {
        if (valorTotalDeLimites.TryGetValue(limite.Documento, out var valorTotalDoLimite))
        {
          limite.ValorDoLimite          = valorTotalDoLimite;
          limite.ValorUtilizadoDoLimite = limite.ValorDoLimite - limite.ValorTotalDisponivel;
        }
      }

      _context.Database.ExecuteSqlCommand("TRUNCATE TABLE LimiteDeCreditoMundoAtual");
      _context.LimitesDeCreditoMundoAtual.AddRange(_limites);
      // Nothing is saved until ProcessarPropostas calls SaveChanges, which writes the new limits
      // and the proposal changes together.
      ProcessarPropostas();
    }

    private void ProcessarPropostas()
    {
      var statuses = StatusDaPropostaAgrupado.Ativas;
      foreach (var proposta in _context.Propostas.Where(q => statuses.Contains(q.Status)))
      {
        // Takes the first row for the borrower's document whose resource type matches the loan
        // type.
        var limite = _limites
          .FirstOrDefault(q => q.Documento == proposta.Associado.Documento && q.TipoDeRecurso == proposta.TipoDeEmprestimo.TipoDeRecurso);
        // A row that is not pre-approved leaves any existing PreAprovado unchanged.
        if (limite is {PreAprovado: true})
        {
          var criarNovo    = proposta.PreAprovado == null;
          // An existing PreAprovado is updated in place; only a new one is added to the context.
          var preAprovado = proposta.PreAprovado ?? new PreAprovado {IdProposta = proposta.Id};
          preAprovado.ValorDisponivelNoLimitador = limite.ValorDoLimite;
          // Since the used amount is the limit minus the available amount, this equals the row's
          // ValorTotalDisponivel, for example 1500 - 1100 = 400.
          preAprovado.ValorDisponivelParaOCusteioOuInvestimento = limite.ValorDoLimite - limite.ValorUtilizadoDoLimite;
          // With 400 available, a proposal of 300 is approved and one of 500 is not.
          preAprovado.Aprovado                                  = limite.PreAprovado && preAprovado.ValorDisponivelParaOCusteioOuInvestimento >= proposta.Valor && limite.ValorTotalDisponivel >= proposta.Valor;
          if (criarNovo)
          {
            _context.PreAprovados.Add(preAprovado);
          }
        }

        // With no row of the loan's resource type the risk comes from the borrower's own first row;
        // a borrower absent from the file keeps its risk.
        limite       ??= _limites.FirstOrDefault(q => q.Documento == proposta.Associado.Documento);
        if (limite != null)
        {
          proposta.Risco = limite.Risco;
        }
      }

      _context.SaveChanges();
    }
  }
}
