/*
 * Reads a semicolon-separated file whose first line is a header and applies each later row to the
 * digitization analysis of the proposal it names. PreencherIndices finds the needed columns by
 * header text and ValidarIndices rejects the file before any row is read if some are missing. Rows
 * with status "Sucesso" get the request number and due date, move the proposal to
 * AguardandoLiberacaoDoKit, stamp the operation date and automation user, and go through
 * PropostaHelper.LiberarCheckout. Rows with any other status flag manual contracting instead. All
 * changes are saved once at the end, and then one email is sent per successful proposal.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IronBug.Helpers;
using IntHelper = IronBug.Helpers.IntHelper;
using DateTimeHelper = IronBug.Helpers.DateTimeHelper;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.Importacoes
{
  internal sealed class ImportacaoDaAutomacao : IImportacaoDaAutomacao
  {
    private readonly IParceiroRuralContext _context;
    private readonly IEnviadorDeEmail _enviadorDeEmail;

    /// <summary>
    /// Comes from configuration; zero is treated as not configured, and Importar throws before
    /// reading the stream.
    /// </summary>
    private readonly int _idUsuario;

    /// <summary>
    /// Counts the lines read; the value 1 marks the header line.
    /// </summary>
    private int _contador;
    /// <summary>
    /// Column positions found in the header; -1 means the column was not found, which is what the
    /// FoiPreenchido checks test.
    /// </summary>
    private int _numeroDaProposta;
    private int _numeroDaSolicitacao;
    private int _parcelaDeVencimento;
    private int _status;

    public ImportacaoDaAutomacao(IParceiroRuralContext context, IConfiguracoes configuracoes, IEnviadorDeEmail enviadorDeEmail)
    {
      _context = context;
      _enviadorDeEmail = enviadorDeEmail;
      _idUsuario = configuracoes.IdUsuarioDaAutomacao;
    }

    public void Importar(Stream stream)
    {
      // Ids of rows with status "Sucesso"; their emails go out only after SaveChanges.
      var resultado = new List<int>();

      if (_idUsuario == 0)
      {
        throw new Exception("Configure o usuário da automação antes de efetuar essa ação");
      }

      // Reset to -1 so that PreencherIndices takes the first matching header column for each
      // index.
      _numeroDaProposta = -1;
      _numeroDaSolicitacao = -1;
      _parcelaDeVencimento = -1;
      _status = -1;


      using (var sr = new StreamReader(stream))
      {
        string? linha;
        while ((linha = sr.ReadLine()) != null)
        {
          var linhaSeparada = linha.Split(';');

          _contador++;

          if (_contador == 1)
          {
            PreencherIndices(linhaSeparada);
            ValidarIndices();
          }
          else
          {
            // A proposal number that cannot be parsed turns into the fallback 0 passed here.
            var idProposta = IntHelper.ToInt(linhaSeparada[_numeroDaProposta], 0);
            var numeroSolicitacao = linhaSeparada[_numeroDaSolicitacao];
            var vencimentoParcelas = DateTimeHelper.ToDateTimeOrNull(linhaSeparada[_parcelaDeVencimento], App.CulturaPadrao);
            // Trimmed before the exact, case-sensitive comparison with "Sucesso" below.
            var statusDigitacao = linhaSeparada[_status].Trim();

            // Rows whose proposal has no analysis are skipped without any error.
            var analise = _context.AnalisesCelulaDigitacao.FirstOrDefault(q => q.IdProposta == idProposta);
            if (analise == null)
            {
              continue;
            }

            // For these rows the request number and due date stay unchanged; only the
            // manual-contracting flag is set.
            if (statusDigitacao != "Sucesso")
            {
              analise.NecessarioContratacaoManual = true;

              continue;
            }

            resultado.Add(analise.IdProposta);
            analise.NumeroCedulaSiac        = numeroSolicitacao;
            analise.VencimentoCedulaSiac    = vencimentoParcelas;
            var proposta = analise.Proposta;
            proposta.Status                                   = StatusDaProposta.AguardandoLiberacaoDoKit;
            proposta.AnaliseCelulaDigitacao.DataOperacaoCadastrada   = DateTime.Now;
            proposta.AnaliseCelulaDigitacao.IdColaboradorCadastrouOperacao = _idUsuario;
            PropostaHelper.LiberarCheckout(proposta);
          }
        }

        // One SaveChanges for the whole file, so an exception thrown while reading rows leaves
        // nothing saved.
        _context.SaveChanges();
      }

      // Runs after the save, so emails are sent only for changes that reached the database.
      foreach (var idProposta in resultado)
      {
        _enviadorDeEmail.EnviarEmailParaRoboDaAutomacao(idProposta);
      }
    }

    /// <summary>
    /// Strips accents, upper-cases and tests by substring, so "Número da Solicitação" becomes
    /// "NUMERO DA SOLICITACAO" and matches "SOLICITA". One header can fill several indices if it
    /// contains several keys.
    /// </summary>
    private void PreencherIndices(IReadOnlyList<string> linhaSeparada)
    {
      for (var i = 0; i < linhaSeparada.Count; i++)
      {
        var nome = IronBug.Helpers.StringHelper.RemoveAccents(linhaSeparada[i]).ToUpper();

        if (!NumeroDaPropostaFoiPreenchido() && nome.Contains("PROPOSTA"))
        {
          _numeroDaProposta = i;
        }

        if (!NumeroDaSolicitacaoFoiPreenchido() && nome.Contains("SOLICITA"))
        {
          _numeroDaSolicitacao = i;
        }

        if (!ParcelasDeVencimentoFoiPreenchido() && nome.Contains("VENCIMENTO"))
        {
          _parcelaDeVencimento = i;
        }

        if (!StatusFoiPreenchido() && nome.Contains("STATUS RPA"))
        {
          _status = i;
        }
      }
    }

    /// <summary>
    /// Checks three of the four indices; the status column is not checked here.
    /// </summary>
    private void ValidarIndices()
    {
      if (!NumeroDaPropostaFoiPreenchido())
      {
        throw new Exception("No arquivo de importação é necessário ter o número da proposta no formato: Número Proposta");
      }

      if (!NumeroDaSolicitacaoFoiPreenchido())
      {
        throw new Exception("No arquivo de importação é necessário ter o número da solicitação no formato: Número da Solicitação");
      }

      if (!ParcelasDeVencimentoFoiPreenchido())
      {
        throw new Exception("No arquivo de importação é necessário ter as parcelas de vencimento no formato: Parcelas de vencimento");
      }
    }

    private bool NumeroDaPropostaFoiPreenchido()
    {
      return _numeroDaProposta >= 0;
    }

    private bool NumeroDaSolicitacaoFoiPreenchido()
    {
      return _numeroDaSolicitacao >= 0;
    }

    private bool ParcelasDeVencimentoFoiPreenchido()
    {
      return _parcelaDeVencimento >= 0;
    }

    private bool StatusFoiPreenchido()
    {
      return _status >= 0;
    }
  }
}
