/*
 * Builds an Excel report of attachment pendencies and returns it as bytes, with a per-agency
 * summary sheet and a per-proposal listing sheet. Gerar stores the filter and calls Filtrar, which
 * narrows the pendency query and then derives the agency groupings and the pendency types used as
 * columns. Only after that are the two sheets written. Both sheets walk the same ordered type
 * list, and the summary's formulas count listing rows by fixed column letters, so the two layouts
 * must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.PendenciasDeAnexo.Enums;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Relatorios.Enums;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;
using IronBug.Helpers;
using EnumArea = ParceiroRural.Domain.AnalisesSureg.Enums.Area;

namespace ParceiroRural.Domain.Relatorios;



internal sealed class RelatorioDeMotivosDePendencia : IRelatorioDeMotivosDePendencia
{
    /// <summary>
    /// These names are also embedded in the summary's formula addresses, so the tab names and the
    /// formulas always match.
    /// </summary>
    const string AbaCapa = "Capa";
    const string AbaMotivoPendencias = "Motivo pendências";

    private readonly IParceiroRuralContext _context;

    /// <summary>
    /// Replaced on each Gerar call; the filter lambdas read this field when the query runs.
    /// </summary>
    private FiltroRelatorioDeMotivosDePendencia _filtro;

    /// <summary>
    /// Deferred query narrowed step by step in Filtrar and enumerated only when the listing sheet
    /// is written.
    /// </summary>
    private IQueryable<PendenciaAnexo> _pendencias;

    private ExcelWorkbook _workbook;

    /// <summary>
    /// Pendency types that have at least one filtered pendency, ordered by Descricao; this order
    /// defines the type columns in both sheets.
    /// </summary>
    private List<TipoDePendencia> _tiposDePendencia;
    /// <summary>
    /// Deferred grouping by agency over the fully filtered query, enumerated once per summary row
    /// set.
    /// </summary>
    private IQueryable<IGrouping<UnidadeDeAtendimento, PendenciaAnexo>> _agrupamentos;

    public RelatorioDeMotivosDePendencia(IParceiroRuralContext context)
    {
        _context = context;
    }

    public byte[] Gerar(FiltroRelatorioDeMotivosDePendencia filtro)
    {
        _filtro = filtro;
        // Must run before the sheets are built, because both read the query, groupings and type
        // list that it fills.
        Filtrar();
        using (var excelPackage = new ExcelPackage())
        {
            _workbook = excelPackage.Workbook;
            // The summary is added first, so it is the first tab; its formulas can still name the
            // listing sheet created afterwards, since Excel resolves them by sheet name.
            GerarCapa();
            GerarListagem();
            return excelPackage.GetAsByteArray();
        }
    }

    private void GerarCapa()
    {
        var aba = _workbook.Worksheets.Add(AbaCapa);
        int indexLinha = 1;
        int indexColuna = 1;

        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Nº da agência");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Agência");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Quantidade de operações pendentes de regularização");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Quantidade");

        foreach (var tipoDePendencia in _tiposDePendencia)
        {
            aba.Cells[indexLinha, indexColuna].Style.TextRotation = 90;
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], tipoDePendencia.Descricao);
        }

        foreach (var agrupamento in _agrupamentos)
        {
            indexColuna = 1;
            indexLinha++;
            var unidade = agrupamento.Key;
            // Absolute address of this row's agency-number cell, used as the match value in every
            // COUNTIFS of the row.
            string addressUnidade = ExcelCellBase.GetFullAddress(AbaCapa, ExcelCellBase.GetAddress(indexLinha, indexColuna, true));
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], unidade.Numero);

            // Taken while indexColuna is 2, so it addresses the agency-name cell written just
            // below.
            string addressQuantidadeTotal = ExcelCellBase.GetFullAddress(AbaCapa, ExcelCellBase.GetAddress(indexLinha, indexColuna));
            // In the listing, column D holds the agency number and E the agency name; these
            // letters follow the header order in GerarListagem.
            string rangeMotivos = ExcelCellBase.GetFullAddress(AbaMotivoPendencias, "E:E");
            string rangeUnidades = ExcelCellBase.GetFullAddress(AbaMotivoPendencias, "D:D");

            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], unidade.Nome);

            // Counts listing rows, one per proposal, whose agency name equals this row's name.
            ExcelRangeHelper.Formula(aba.Cells[indexLinha, indexColuna++], "=COUNTIF(" + rangeMotivos + "," + addressQuantidadeTotal + ")");
            // The cell argument is evaluated before the increment, so the sum starts at column 5;
            // with 3 types it covers columns 5 through 8.
            ExcelRangeHelper.Sum(aba.Cells[indexLinha, indexColuna++], indexLinha, indexColuna, indexLinha, indexColuna + _tiposDePendencia.Count);

            foreach (var tipoDePendencia in _tiposDePendencia)
            {
                // Summary type columns start at 5 and listing type columns at 8 (H), so adding 3
                // maps one to the other; for example, the first type goes from column 5 to H.
                var columnAddress = ExcelCellBase.GetAddressCol(indexColuna + 3, false);
                var address = ExcelCellBase.GetFullAddress(AbaMotivoPendencias, $"{columnAddress}:{columnAddress}");
                // Counts listing rows that have this agency number and an "X" in this type's
                // column.
                ExcelRangeHelper.Formula(aba.Cells[indexLinha, indexColuna++], "=COUNTIFS(" + rangeUnidades + "," + addressUnidade + "," + address + ", \"X\")");
            }
        }
        // indexColuna ends one past the last written column, so the header styling and AutoFit
        // also reach that column.
        for (int i = 1; i <= indexColuna; i++)
        {
            var style = aba.Cells[1, i].Style;
            style.Font.Bold = true;
            style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            aba.Column(i).AutoFit();
        }
    }

    private void GerarListagem()
    {
        var aba = _workbook.Worksheets.Add(AbaMotivoPendencias);
        int indexLinha = 1;
        int indexColuna = 1;

        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Data");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Status");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Número da proposta");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Número da agência");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Agência");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Associado");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Valor");
        foreach (var tipoDePendencia in _tiposDePendencia)
        {
            aba.Cells[indexLinha, indexColuna].Style.TextRotation = 90;
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], tipoDePendencia.Descricao);
        }
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Técnico");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Motivo");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Data de liberação");
        ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], "Linha de crédito");

        // Each proposal gets one row, holding all of its filtered pendencies.
        foreach (var grupoDePendenciasDaProposta in _pendencias.GroupBy(p => p.Proposta))
        {
            indexColuna = 1;
            indexLinha++;
            var proposta = grupoDePendenciasDaProposta.Key;

            // The earliest marking date among this proposal's filtered pendencies.
            var dataAberto = grupoDePendenciasDaProposta.Min(p => p.DataMarcadoComoPendencia);
            // Earliest release date across the current kit and its history; Union drops duplicates
            // and Min ignores nulls. With no kit the sequence is just {null}, so the result is
            // null.
            var dataLiberacaoKit = new[] { proposta.Kit?.DataKitLiberado }.Union(proposta.Kit?.HistoricosDoKit.Select(q => q.DataKitLiberado) ?? new List<DateTime?>())?.Min();

            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], dataAberto, dateFormat: ExcelRangeHelper.DateTimeFormat.Date);
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], proposta.Status.DisplayName());
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], proposta.Id);
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], proposta.UnidadeDeAtendimento.Numero);
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], proposta.UnidadeDeAtendimento.Nome);
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], proposta.Associado.Nome);
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], proposta.Valor, decimalFormat: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);

            foreach (var tipo in _tiposDePendencia)
            {
                // Marks the types this proposal has; the summary's COUNTIFS counts exactly these
                // "X" cells.
                ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], grupoDePendenciasDaProposta.Select(p => p.IdTipoPendencia).Any(id => id == tipo.Id) ? "X" : "", horizontalAlignment: ExcelHorizontalAlignment.Center);
            }
            // Null when the proposal has no technician.
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], proposta.TecnicoAgronomo?.Usuario.Nome);
            // Skips empty motives and puts the rest on separate lines in the same cell.
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], string.Join("\n", grupoDePendenciasDaProposta.Where(p => p.Motivo != "").Select(p => p.Motivo)), false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, true);
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], dataLiberacaoKit, dateFormat: ExcelRangeHelper.DateTimeFormat.Date);
            ExcelRangeHelper.Value(aba.Cells[indexLinha, indexColuna++], proposta.TipoDeEmprestimo.Descricao);
        }

        for (int i = 1; i <= indexColuna; i++)
        {
            var style = aba.Cells[1, i].Style;
            style.Font.Bold = true;
            style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            aba.Column(i).AutoFit();
        }
    }

    private void Filtrar()
    {
        // Base query: skips cancelled proposals and pendencies whose required attachment is
        // inactive or deleted. The Includes load the loan type, the attachment and the pendency
        // type.
        _pendencias = _context.PendenciasDoAnexo.Include(q => q.Proposta.TipoDeEmprestimo).Include(p => p.Anexo.AnexoNecessario).Include(p => p.TipoDePendencia).Where(q => q.Proposta.Status != StatusDaProposta.Cancelado && q.Anexo.AnexoNecessario.Ativo && !q.Anexo.AnexoNecessario.Excluido);
        if (_filtro.Area != EnumArea.Todos)
        {
            _pendencias = _pendencias.Where(q => q.TipoDePendencia.Area == _filtro.Area);
        }

        // Zero or less means no agency restriction.
        if (_filtro.IdUnidadeAtendimento > 0)
        {
            _pendencias = _pendencias.Where(q => q.Proposta.IdUnidadeAtendimento == _filtro.IdUnidadeAtendimento);
        }

        // Any value other than Sim or Nao leaves the query unfiltered.
        _pendencias = _filtro.FiltroBndes switch
        {
            TipoDeFiltroNullBoolean.Sim => _pendencias.Where(q => q.Proposta.TipoDeEmprestimo.TipoDeOperacao == TipoDeOperacao.Bndes),
            TipoDeFiltroNullBoolean.Nao => _pendencias.Where(q => q.Proposta.TipoDeEmprestimo.TipoDeOperacao != TipoDeOperacao.Bndes),
            _ => _pendencias
        };

        // Order matters: the grouping is built from the query after every filter, and the type
        // list needs that grouping.
        FiltrarPorDatas();
        FiltrarPorTipoDePesquisa();
        CriarAgrupamentoDePendencias();
        FiltrarPorTipoDePendencia();
    }

    private void FiltrarPorDatas()
    {
        Expression<Func<PendenciaAnexo, bool>> filtrodataInicial;
        Expression<Func<PendenciaAnexo, bool>> filtroDataFinal;
        switch (_filtro.FiltroDeData)
        {
            case TipoDeFiltroDeData.DataMarcadoComoPendencia:
                // TruncateTime compares calendar dates only, so the final date covers its whole
                // day; for example, a pendency marked at 15:30 on the final date is kept.
                filtrodataInicial = q => DbFunctions.TruncateTime(q.DataMarcadoComoPendencia) >= DbFunctions.TruncateTime(_filtro.DataInicial);
                filtroDataFinal = q => DbFunctions.TruncateTime(q.DataMarcadoComoPendencia) <= DbFunctions.TruncateTime(_filtro.DataFinal);
                break;
            case TipoDeFiltroDeData.DataRegularizado:
                // A pendency with no DataFinalizado yields a null comparison in SQL, so it is
                // dropped whenever either date bound is given.
                filtrodataInicial = q => DbFunctions.TruncateTime(q.DataFinalizado.Value) >= DbFunctions.TruncateTime(_filtro.DataInicial);
                filtroDataFinal = q => DbFunctions.TruncateTime(q.DataFinalizado.Value) <= DbFunctions.TruncateTime(_filtro.DataFinal);
                break;
            default:
                // Thrown for an unknown date kind even when both dates are empty, because the
                // filters are chosen before the dates are checked.
                throw new ArgumentOutOfRangeException();
        }
        // A missing bound leaves that side of the range open.
        if (_filtro.DataInicial.HasValue)
        {
            _pendencias = _pendencias.Where(filtrodataInicial);
        }
        if (_filtro.DataFinal.HasValue)
        {
            _pendencias = _pendencias.Where(filtroDataFinal);
        }
    }

    private void FiltrarPorTipoDePesquisa()
    {
        // NaoRegularizados keeps pendencies that are not Finalizado, Regularizados keeps only
        // Finalizado, and any other value keeps everything.
        _pendencias = _filtro.Pesquisa switch
        {
            TipoDePesquisa.NaoRegularizados => _pendencias.Where(q => q.Status != StatusAnexoPendencia.Finalizado),
            TipoDePesquisa.Regularizados => _pendencias.Where(q => q.Status == StatusAnexoPendencia.Finalizado),
            _ => _pendencias
        };
    }

    private void CriarAgrupamentoDePendencias()
    {
        // Deferred grouping; it reflects every filter applied to _pendencias before this call.
        _agrupamentos = _pendencias.GroupBy(q => q.Proposta.UnidadeDeAtendimento);
    }

    private void FiltrarPorTipoDePendencia()
    {
        IQueryable<TipoDePendencia> tipos = _context.TiposDePendencia;
        if (_filtro.Area != EnumArea.Todos)
        {
            tipos = tipos.Where(q => q.Area == _filtro.Area);
        }
        // The Any over the groupings becomes part of the same query, so types with no filtered
        // pendency get no column. The list is materialized here so both sheets iterate the same
        // order.
        _tiposDePendencia = tipos.OrderBy(q => q.Descricao).Where(q => _agrupamentos.Any(p => p.Select(a => a.IdTipoPendencia).Any(id => id == q.Id))).ToList();

    }
}
