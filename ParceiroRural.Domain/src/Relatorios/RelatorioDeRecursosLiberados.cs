/*
 * Exports released funds to an Excel sheet, optionally bounded by a start date and an end date,
 * and returns the workbook as bytes. Gerar stores the bounds in fields, Filtrar builds a deferred
 * query from them, and the row loop runs it, writing one row per record with proposal, branch,
 * region, member and amount data. The header row gets thirteen titles, and after all rows are
 * written it is bolded and centered and the columns are auto-fitted. Either bound may be null,
 * which leaves that side open; with both null, every record is listed.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.Helpers;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Context;
using System.Data.Entity;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeRecursosLiberados : IRelatorioDeRecursosLiberados
    {
        private readonly IParceiroRuralContext _context;

        /// <summary>
        /// Per-call filter bounds, overwritten by each Gerar call and read by Filtrar.
        /// </summary>
        private System.DateTime? _dataInicial;
        private System.DateTime? _dataFinal;

        /// <summary>
        /// Built by Filtrar and executed only when Gerar enumerates it. No ordering is applied, so
        /// rows appear in whatever order the database returns them.
        /// </summary>
        private IQueryable<Domain.RecursosLiberados.RecursoLiberado> _recursosLiberados;

        public RelatorioDeRecursosLiberados(IParceiroRuralContext context)
        {
            _context = context;
        }

        public byte[] Gerar(System.DateTime? dataInicial, System.DateTime? dataFinal)
        {
            // The bounds must be assigned before Filtrar runs, because Filtrar checks them for
            // null while building the query.
            _dataFinal = dataFinal;
            _dataInicial = dataInicial;

            Filtrar();

            using (var excelPackage = new ExcelPackage())
            {
                var excelWorksheet = excelPackage.Workbook.Worksheets.Add("Recursos liberados");

                var linha = 1;
                var coluna = 1;

                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Nº Proposta");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Regional");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Agência");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Associado");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Conta corrente");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Data");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Prazo");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Total do projeto");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Valor liberado");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Data de finalização");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Número da aplicação");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Operação FINAME");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Status");

                // Each record fills columns 1 to 13 in the same order as the header titles above.
                foreach (var recursoLiberado in _recursosLiberados)
                {
                    linha++;
                    coluna = 1;

                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.Proposta.VersaoFormatada());
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.Proposta.UnidadeDeAtendimento.Regiao.Nome);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.Proposta.UnidadeDeAtendimento.Nome);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.Proposta.Associado.Nome);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.Proposta.Associado.ContaCorrente, horizontalAlignment: ExcelHorizontalAlignment.Center);
                    // Dates are centered, and the money values below are right-aligned with the
                    // helper's decimal format.
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.Data, format: ExcelRangeHelper.DateTimeFormat.Date, horizontalAlignment: ExcelHorizontalAlignment.Center);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.Prazo);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.TotalDoProjeto, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.ValorLiberado, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.DataDeFinalizacao, format: ExcelRangeHelper.DateTimeFormat.Date, horizontalAlignment: ExcelHorizontalAlignment.Center);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.NumeroDaAplicacao, horizontalAlignment: ExcelHorizontalAlignment.Center);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.OperacaoFiname ? "Sim" : "Não", horizontalAlignment: ExcelHorizontalAlignment.Center);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], recursoLiberado.Proposta.Status.DisplayName());
                }

                for (var i = 1; i <= coluna; i++)
                {
                    var cell = excelWorksheet.Cells[1, i];
                    var headerStyle = cell.Style;

                    headerStyle.Font.Bold = true;
                    headerStyle.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    excelWorksheet.Column(i).AutoFit();
                }

                return excelPackage.GetAsByteArray();
            }
        }

        /// <summary>
        /// Starts from all released funds with their proposal included and adds one Where for each
        /// bound that is not null.
        /// </summary>
        private void Filtrar()
        {
            var recursosLiberados = _context.RecursosLiberados
                .Include(q => q.Proposta);

            if (_dataInicial != null)
                recursosLiberados = recursosLiberados.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime(q.Data));

            if (_dataFinal != null)
                recursosLiberados = recursosLiberados.Where(q => DbFunctions.TruncateTime(q.Data) <= DbFunctions.TruncateTime(_dataFinal));

            _recursosLiberados = recursosLiberados;
        }
    }
}
