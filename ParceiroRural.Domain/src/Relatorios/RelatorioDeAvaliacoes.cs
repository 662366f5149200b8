/*
 * Builds an Excel workbook with one row per Avaliacao, optionally limited to those whose Data
 * falls within a date range, and returns it as bytes. Gerar copies the bounds into fields and
 * calls Filtrar to build a deferred query. It then writes a header row and fills data rows while
 * enumerating that query. Each row pairs the Avaliacao's own date, avaliador, score and parecer
 * with details of its proposal. Filtrar reads the date fields, so Gerar must assign them first.
 */
using IronBug.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using System;
using System.Data.Entity;
using System.Linq;
using ExcelRangeHelper = ParceiroRural.Domain.Helpers.ExcelRangeHelper;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeAvaliacoes : IRelatorioDeAvaliacoes
    {
        private readonly IParceiroRuralContext _context;
        private DateTime? _dataFinal;
        private DateTime? _dataInicial;
        /// <summary>
        /// Deferred query built by Filtrar; it executes when Gerar's foreach enumerates it.
        /// </summary>
        private IQueryable<Avaliacao> _avaliacoes;

        public RelatorioDeAvaliacoes(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// A null bound leaves that side of the range open, and passing both as null exports every
        /// Avaliacao.
        /// </summary>
        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal)
        {
            _dataFinal = dataFinal;
            _dataInicial = dataInicial;

            Filtrar();

            using (var excelPackage = new ExcelPackage())
            {
                var excelWorksheet = excelPackage.Workbook.Worksheets.Add("Avaliações");
                // The twelve headers go in row 1, columns 1 to 12, and data rows start at row 2.
                var lin = 1;
                var col = 1;

                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Nº Proposta");
                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Regional");
                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Agência");
                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Associado");
                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Conta corrente");
                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Analista");
                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Formalizador");
                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Criador");
                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Data da avaliação");
                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Área avaliadora");
                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Pontuação");
                ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], "Parecer");
                
                // Rows here are per Avaliacao rather than per proposal, so a proposal evaluated
                // twice appears on two rows with the same proposal columns.
                foreach (var avaliacao in _avaliacoes)
                {
                    lin++;
                    col = 1;
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Proposta.VersaoFormatada());
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Proposta.UnidadeDeAtendimento.Regiao.Nome);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Proposta.UnidadeDeAtendimento.Nome);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Proposta.Associado.Nome);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Proposta.Associado.ContaCorrente, horizontalAlignment: ExcelHorizontalAlignment.Right);
                    // When the proposal has no AnaliseSureg, the column gets an empty string
                    // instead of failing on the null.
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Proposta.AnaliseSureg?.Colaborador.Usuario.Nome ?? "");
                    // Same empty-string fallback for a proposal without a Kit.
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Proposta.Kit?.Colaborador.Usuario.Nome  ?? "");
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Proposta.Colaborador.Usuario.Nome);
                    // Written through the helper's DateTime format and right-aligned, matching the
                    // account-number column.
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Data, format: ExcelRangeHelper.DateTimeFormat.DateTime, horizontalAlignment: ExcelHorizontalAlignment.Right);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Avaliador.DisplayName());
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Pontuacao);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[lin, col++], avaliacao.Parecer);
                }
                
                // Runs after the data rows so AutoFit measures the data as well as the headers;
                // the bold, right-aligned styling touches row 1 only.
                for (int i = 1; i <= col; i++)
                {
                    var cell = excelWorksheet.Cells[1, i];

                    var excelStyle = cell.Style;
                    excelStyle.Font.Bold = true;
                    excelStyle.HorizontalAlignment = ExcelHorizontalAlignment.Right;

                    excelWorksheet.Column(i).AutoFit();
                }


                return excelPackage.GetAsByteArray();
            }

        }

        private void Filtrar()
        {
            // AsQueryable gives a base query that the optional Where clauses below can narrow one
            // at a time.
            var avaliacoesQuery = _context.Avaliacoes.AsQueryable();

            if (_dataInicial.HasValue)
            {
                // Date-only, inclusive comparison on Data: with a start at 15:00, an Avaliacao
                // made at 09:00 that same day still passes.
                avaliacoesQuery = avaliacoesQuery.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime(q.Data));
            }

            if (_dataFinal.HasValue)
            {
                // The end bound likewise includes its whole day, because both sides are truncated
                // to the date.
                avaliacoesQuery = avaliacoesQuery.Where(q => DbFunctions.TruncateTime(q.Data) <= DbFunctions.TruncateTime(_dataFinal.Value));
            }

            // Nothing has run yet; the composed filters go to the database only when Gerar
            // enumerates _avaliacoes.
            _avaliacoes = avaliacoesQuery;
        }
    }
}
