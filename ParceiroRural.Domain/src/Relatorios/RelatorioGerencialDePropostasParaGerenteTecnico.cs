/*
 * Builds an Excel workbook, returned as bytes, listing proposals in technical-analysis statuses
 * whose assigned technician is managed by a given technician. Gerar first looks up the managing
 * technician in the context. It then composes a deferred LINQ query over Propostas, with optional
 * inclusive bounds on the creation date. The query runs only when the foreach enumerates it, and
 * each proposal becomes one worksheet row below a single header row. Header labels and row values
 * share one incrementing column counter, so their positions line up only while both sequences keep
 * the same order.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using IronBug.Helpers;

namespace ParceiroRural.Domain.Relatorios
{
    /// <summary>
    /// Internal implementation reached through its interface; its only state is the injected
    /// context, so each Gerar call reads whatever that context currently holds.
    /// </summary>
    internal sealed class RelatorioGerencialDePropostasParaGerenteTecnico : IRelatorioGerencialDePropostasParaGerenteTecnico
    {
        private readonly IParceiroRuralContext _context;
        public RelatorioGerencialDePropostasParaGerenteTecnico(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// idTecnicoAgromo is matched against IdUsuario, so callers pass the managing technician's
        /// user id. A null date leaves that side of the range open, and with both null every
        /// matching proposal is listed whatever its creation date.
        /// </summary>
        public byte[] Gerar(int idTecnicoAgromo, DateTime? dataInicial, DateTime? dataFinal)
        {
            // First throws InvalidOperationException when no technician has that user id, so an
            // unknown user ends the call before any workbook is created.
            var tecnicoDoUsuario = _context.TecnicosAgronomos.First(q => q.IdUsuario == idTecnicoAgromo);

            // Held in an in-memory list that the query below tests with Contains. If the
            // technician manages nobody, the list is empty, no proposal matches, and the sheet
            // holds only the header row.
            var idsDosTecnicosGerenciados = tecnicoDoUsuario.TecnicosAgronomos.Select(q => q.IdUsuario).ToList();

            // All three conditions must hold: the status is in the technical-analysis group, a
            // technician is assigned, and that technician is among the managed ones. The null
            // check comes before the .Value access.
            var querry = _context.Propostas
                .Where(q =>
                StatusDaPropostaAgrupado.AnaliseTecnica.Contains(q.Status)
                && q.IdTecnicoAgronomo != null
                && idsDosTecnicosGerenciados.Contains(q.IdTecnicoAgronomo.Value));

            if (dataInicial.HasValue)
            {
                // Each Where narrows the still-unexecuted query, so the date filters combine with
                // the conditions above by AND.
                querry = querry.Where(q => dataInicial <= q.DataCriacao);
            }

            if (dataFinal.HasValue)
            {
                // Both bounds are inclusive and compare the full DateTime, time of day included,
                // so a dataFinal at midnight leaves out proposals created later that same day.
                querry = querry.Where(q => dataFinal >= q.DataCriacao);
            }

            // The package is disposed when this block exits, which is why the byte array is
            // produced inside it.
            using (var pacote = new ExcelPackage())
            {
                // This single worksheet named Propostas receives both the header row and the data
                // rows.
                var planilha = pacote.Workbook.Worksheets.Add("Propostas");

                // Row 1 holds the headers; data starts at row 2 because the loop increments linha
                // before writing.
                var linha = 1;
                // coluna++ is a post-increment, so each call writes to the current column and then
                // advances, and the first header lands in column 1.
                var coluna = 1;

                // Header order must match the order of the value writes inside the loop. A new
                // column needs a label here and a value there at the same position, otherwise
                // every later column sits under the wrong heading.
                planilha.Cells[linha, coluna++].Value("Código", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Status", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Versão", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Valor", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                // The value under this heading is the creation date of the earliest history entry.
                // When the proposal has no history it falls back to its own DataCriacao, which is
                // the only date the filter above checks.
                planilha.Cells[linha, coluna++].Value("Data criação", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Data do cancelamento", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Associado", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Conta corrente do associado", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Regional", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Agência", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Documento do associado", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Telefone do associado", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Celular do associado", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                // Name and e-mail go through TecnicoAgronomo?, so they come out empty if that
                // navigation is null, even though the query only admits proposals with a
                // technician id.
                planilha.Cells[linha, coluna++].Value("Técnico/agrônomo", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("E-mail do técnico/agrônomo", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                // This date, the planting date and the ASTEC value all come from AnaliseTecnica
                // and stay empty when the proposal has none.
                planilha.Cells[linha, coluna++].Value("Data da análise da ASTEC", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Data de plantio", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                // Shows false both when Empregador is false and when the proposal has no
                // AnaliseTecnica, so the two cases cannot be told apart in the sheet.
                planilha.Cells[linha, coluna++].Value("É empregador", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                // The value is the sum of AreaFinanciada over AnalisesTecnicaMatriculas. With no
                // entries the sum is zero, and with two entries of 10 and 5.5 it shows 15.5.
                planilha.Cells[linha, coluna++].Value("Área financiada", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                // Taken from AnaliseSureg and empty when that analysis is missing.
                planilha.Cells[linha, coluna++].Value("Data da análise sede", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Valor ASTEC", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                // The cédula number comes from AnaliseCelulaDigitacao and is empty when that
                // record is missing.
                planilha.Cells[linha, coluna++].Value("Número da cédula", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                // Revenda is true when at least one Revendas entry exists. The Inativa column
                // after it is true whenever DataDeInatividade is set.
                planilha.Cells[linha, coluna++].Value("Revenda", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                planilha.Cells[linha, coluna++].Value("Inativa", false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                // Enumerating querry executes it. Related data such as Associado,
                // UnidadeDeAtendimento, the analyses and the history are then read for each
                // proposal while its row is written.
                foreach (var p in querry)
                {
                    // The row advances before writing, which keeps row 1 for the headers.
                    linha++;

                    // The counter is reset so each proposal's values start again at column 1 under
                    // the matching labels.
                    coluna = 1;

                    // Código
                    planilha.Cells[linha, coluna++].Value(p.Id, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);

                    // Status
                    planilha.Cells[linha, coluna++].Value(p.Status.DisplayName(), false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center,false);

                    // Versão 
                    planilha.Cells[linha, coluna++].Value(PropostaHelper.VersaoFormatada(p), false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                    // Valor
                    planilha.Cells[linha, coluna++].Value(p.Valor, false, false, false, ExcelRangeHelper.DecimalFormat.Decimal, ExcelHorizontalAlignment.Right, ExcelVerticalAlignment.Center);

                    // Data criação 
                    planilha.Cells[linha, coluna++].Value(p.HistoricosDaProposta.OrderBy(q => q.DataCriacao).FirstOrDefault()?.DataCriacao ?? p.DataCriacao, false, false, false, ExcelRangeHelper.DateTimeFormat.Date, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);

                    // Data do cancelamento 
                    planilha.Cells[linha, coluna++].Value(p.DataCancelado, false, false, false, ExcelRangeHelper.DateTimeFormat.Date, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center);

                    // Associado
                    planilha.Cells[linha, coluna++].Value(p.Associado.Nome, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                    // Conta corrente do associado
                    planilha.Cells[linha, coluna++].Value(p.Associado.ContaCorrente, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                    // Regional
                    planilha.Cells[linha, coluna++].Value(p.UnidadeDeAtendimento.Regiao.Nome, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                    // Agência
                    planilha.Cells[linha, coluna++].Value(p.UnidadeDeAtendimento.Nome, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                    // Documento do associado
                    planilha.Cells[linha, coluna++].Value(p.Associado.Documento, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                    // Telefone do associado
                    planilha.Cells[linha, coluna++].Value(p.Associado.Telefone, false, false, false, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, false);

                    // Celular do associado
                    planilha.Cells[linha, coluna++].Value(p.Associado.Celular, false, false, false, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, false);

                    // Técnico/agrônomo
                    planilha.Cells[linha, coluna++].Value(p.TecnicoAgronomo?.Usuario.Nome, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                    // E-mail do técnico/agrônomo 
                    planilha.Cells[linha, coluna++].Value(p.TecnicoAgronomo?.Usuario.Email, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                    // Data da análise da ASTEC 
                    planilha.Cells[linha, coluna++].Value(p.AnaliseTecnica?.DataCriacao, false, false, false, ExcelRangeHelper.DateTimeFormat.Date, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center);

                    // Data de plantio 
                    planilha.Cells[linha, coluna++].Value(p.AnaliseTecnica?.DataPlantio, false, false, false, ExcelRangeHelper.DateTimeFormat.Date, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center);

                    // É empregador
                    planilha.Cells[linha, coluna++].Value(p.AnaliseTecnica?.Empregador ?? false, false, false, false, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center);

                    // Área financiada
                    planilha.Cells[linha, coluna++].Value(p.AnalisesTecnicaMatriculas.Sum(i => i.AreaFinanciada), false, false, false, ExcelRangeHelper.DecimalFormat.Decimal, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center);

                    // Data da análise sede 
                    planilha.Cells[linha, coluna++].Value(p.AnaliseSureg?.DataCriacao, false, false, false, ExcelRangeHelper.DateTimeFormat.Date, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center);

                    // Valor ASTEC 
                    planilha.Cells[linha, coluna++].Value(p.AnaliseTecnica?.ValorAstec, false, false, false, ExcelRangeHelper.DecimalFormat.Decimal, ExcelHorizontalAlignment.Right, ExcelVerticalAlignment.Center);

                    // Número da cédula
                    planilha.Cells[linha, coluna++].Value(p.AnaliseCelulaDigitacao?.NumeroCedulaSiac, false, false, false, ExcelHorizontalAlignment.Left, ExcelVerticalAlignment.Center, false);

                    // Revenda
                    planilha.Cells[linha, coluna++].Value(p.Revendas.Any(), false, false, false, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center);

                    // Inativa
                    planilha.Cells[linha, coluna++].Value(p.DataDeInatividade != null, false, false, false, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center);

                    // Runs after every data row: it styles the header cells bold and centered
                    // again and autofits each column up to the current counter. The last pass
                    // therefore sizes the columns against all rows written.
                    for (var celula = 1; celula <= coluna; celula++)
                    {
                        // Row 1 is fixed here, so only header cells get this style; data cells
                        // keep the alignment passed to Value.
                        var cabecalho = planilha.Cells[1, celula].Style;

                        cabecalho.Font.Bold = true;

                        cabecalho.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                        // AutoFit measures the content present at the time of the call, so calling
                        // it inside the loop recalculates the widths as rows accumulate.
                        planilha.Column(celula).AutoFit();
                    }
                }

                // Serializes the workbook to xlsx bytes while the package is still open; the
                // caller can save or stream them.
                return pacote.GetAsByteArray();
            }
        }
    }
}
