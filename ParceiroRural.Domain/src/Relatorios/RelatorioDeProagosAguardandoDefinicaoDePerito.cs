/*
 * Builds an Excel workbook, returned as bytes, that lists Proagros in technical-manager analysis
 * which still have no technical-manager complement, optionally limited to one service unit. Gerar
 * stores the unit id, and Filtrar turns it into a deferred query kept in _proagros. Gerar then
 * enumerates that query and writes one row per Proagro under a seven-column header, so Filtrar
 * must run before the loop.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Proagros;
using ParceiroRural.Domain.Proagros.Enums;
using System.Linq;
using OfficeOpenXml;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeProagosAguardandoDefinicaoDePerito : IRelatorioDeProagosAguardandoDefinicaoDePerito
    {
        private readonly IParceiroRuralContext _context;

        /// <summary>
        /// Set by Gerar and read by Filtrar. The filter lambda captures this field, so its value is
        /// read when the query executes during the loop, not when Filtrar builds it.
        /// </summary>
        private int? _idUnidadeDeAtendimento;
        /// <summary>
        /// Deferred query: nothing is sent to the database until the foreach in Gerar enumerates
        /// it.
        /// </summary>
        private IQueryable<Proagro> _proagros;
        public RelatorioDeProagosAguardandoDefinicaoDePerito(IParceiroRuralContext context) => _context = context;
        public byte[] Gerar(int? idUnidadeDeAtendimento)
        {
            _idUnidadeDeAtendimento = idUnidadeDeAtendimento;
            Filtrar();

            using (var package = new ExcelPackage())
            {
                var planilha = package.Workbook.Worksheets.Add("Proagros");

                // Row 1 is the header. Each data row increments linha and resets coluna, so the
                // header order must match the order of values written in the loop.
                var linha = 1;
                var coluna = 1;

                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Data");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Número da proposta");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Regional");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Número da agência");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Agência");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Associado");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Valor");

                foreach (var proagro in _proagros)
                {
                    linha++;
                    coluna = 1;

                    var proposta = proagro.Proposta;
                    var unidadeDeAtendimento = proposta.UnidadeDeAtendimento;

                    // The creation date uses the date-only format, and Valor below uses the
                    // decimal format aligned right. The other cells use the helper's defaults.
                    ExcelRangeHelper.Value(
                        planilha.Cells[linha, coluna++],
                        proagro.DataCriacao,
                        dataPreenchida: false,
                        valorPreenchido: false,
                        centralizado: false,
                        ExcelRangeHelper.DateTimeFormat.Date);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proagro.IdProposta);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], unidadeDeAtendimento.Regiao.Nome);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], unidadeDeAtendimento.Numero);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], unidadeDeAtendimento.Nome);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.Associado.Nome);
                    ExcelRangeHelper.Value(
                        planilha.Cells[linha, coluna++],
                        proposta.Valor,
                        dataPreenchida: false,
                        valorPreenchido: false,
                        format: ExcelRangeHelper.DecimalFormat.Decimal,
                        horizontalAlignment: OfficeOpenXml.Style.ExcelHorizontalAlignment.Right);
                }

                // Runs after all rows are written, so AutoFit sizes each column to the data as
                // well as the bold, centered header text.
                for (int col = 1; col <= coluna; col++)
                {
                    var style = planilha.Cells[1, col].Style;
                    style.Font.Bold = true;
                    style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                    planilha.Column(col).AutoFit();
                }

                return package.GetAsByteArray();
            }
        }

        private void Filtrar()
        {
            _proagros = _context.Proagros
                .Where(q =>
                    q.ProagroComplementoGerenteTecnico == null && q.Status == StatusDoProagro.AnaliseGerenteTecnico);

            // Without a unit id every matching Proagro is listed; with one, only those whose
            // proposal belongs to that unit.
            if (_idUnidadeDeAtendimento.HasValue)
                _proagros = _proagros.Where(q => q.Proposta.IdUnidadeAtendimento == _idUnidadeDeAtendimento);
        }
    }
}
