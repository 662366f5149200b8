/*
 * Builds an Excel workbook that lists proposal apontamentos, optionally limited to proposals
 * created within a date range, and returns it as bytes. Gerar stores the two bounds in fields and
 * calls Filtrar, which builds a deferred query from them. Gerar then writes a header row and one
 * row per apontamento while it enumerates that query. The date fields are the only link between
 * the two methods, so they must be set before Filtrar runs.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using System;
using System.Data.Entity;
using System.Linq;
using ExcelRangeHelper = ParceiroRural.Domain.Helpers.ExcelRangeHelper;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeApontametos : IRelatorioDeApontametos
    {
        private readonly IParceiroRuralContext _context;
        private DateTime? _dataInicial;
        private DateTime? _dataFinal;
        /// <summary>
        /// Deferred query built by Filtrar; the database is only hit when Gerar's foreach
        /// enumerates it.
        /// </summary>
        private IQueryable<Proposta> _propostas;

        public RelatorioDeApontametos(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Either bound may be null, which leaves that side of the range open; the result is the
        /// serialized package.
        /// </summary>
        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal)
        {
            _dataFinal = dataFinal;
            _dataInicial = dataInicial;

            Filtrar();
            
            using (var excelPackage = new ExcelPackage())
            {
                var excelWorksheet = excelPackage.Workbook.Worksheets.Add("Propostas");
                // Row 1 holds the headers, and col++ moves one column per cell, so the eight
                // headers fill columns 1 to 8.
                var linh = 1;
                var col = 1;

                ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], "Nº Proposta");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], "Regional");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], "Agência");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], "Associado");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], "Conta corrente");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], "Analista");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], "Apontamento");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], "Apontador");


                foreach (var proposta in _propostas)
                {
                    // Proposal columns repeat on every row, so a proposal with three apontamentos
                    // produces three rows.
                    foreach (var propostaApontamento in proposta.PropostasApontamentos)
                    {
                        linh ++;
                        // Reset so each data row starts again in column 1, under the matching
                        // header.
                        col = 1;

                        ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], proposta.VersaoFormatada());
                        ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], proposta.UnidadeDeAtendimento.Regiao.Nome);
                        ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], proposta.UnidadeDeAtendimento.Nome);
                        ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], proposta.Associado.Nome);
                        ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], proposta.Associado.ContaCorrente, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], proposta.AnaliseSureg.Colaborador.Usuario.Nome);
                        ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], propostaApontamento.Apontamento.Nome);
                        // When Colaborador is null, the last column gets null instead of throwing.
                        ExcelRangeHelper.Value(excelWorksheet.Cells[linh, col++], propostaApontamento.Colaborador?.Usuario.Nome);
                    }
                }

                // Runs after the data rows so AutoFit sizes each column to its widest cell, data
                // included; only row 1 is made bold and right-aligned.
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
            // Include loads each proposal's apontamentos with this query for Gerar's inner loop,
            // and Any() drops proposals with none, which would add no rows.
            var propostasQuery = _context.Propostas
                .Include(q => q.PropostasApontamentos)
                .Where(q => q.PropostasApontamentos.Any())
                ;

            if (_dataInicial.HasValue)
            {
                // TruncateTime compares dates only and the bound is inclusive: with a start at
                // 15:00, a proposal created at 08:00 that same day still passes.
                propostasQuery = propostasQuery.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime(q.DataCriacao));
            }

            if (_dataFinal.HasValue)
            {
                // The same date-only comparison applies to the end bound, so its whole day is
                // included.
                propostasQuery = propostasQuery.Where(q => DbFunctions.TruncateTime(q.DataCriacao) <= DbFunctions.TruncateTime(_dataFinal));
            }
            _propostas = propostasQuery;
        }
    }
}
