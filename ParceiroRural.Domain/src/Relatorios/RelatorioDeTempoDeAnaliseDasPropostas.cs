/*
 * Builds an Excel report, returned as bytes, with one row per proposal that has a Sureg analysis,
 * showing its analysts and the dates it was submitted and sent to the typing cell. Gerar stores
 * the date range and workbook in fields, then joins timelines to proposals and filters them by the
 * day each timeline was created. It orders the rows by proposal and creation time and groups them
 * in memory. The two static helpers pick dates from each group, relying on that order so that
 * "first" means earliest.
 */
using IronBug.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using System;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeTempoDeAnaliseDasPropostas : IRelatorioDeTempoDeAnaliseDasPropostas
    {
        private readonly IParceiroRuralContext _context;

        /// <summary>
        /// Overwritten on every call to Gerar and read by the query filters, so they hold only the
        /// current call's range.
        /// </summary>
        private DateTime? _dataInicial;
        private DateTime? _dataFinal;

        private ExcelWorkbook _workbook;

        public RelatorioDeTempoDeAnaliseDasPropostas(IParceiroRuralContext context)
        {
            _context = context;
        }

        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal)
        {
            _dataFinal = dataFinal;
            _dataInicial = dataInicial;

            using (var excelPacker = new ExcelPackage())
            {
                _workbook = excelPacker.Workbook;
                // The inner join keeps only timelines whose proposal exists and has AnaliseSureg
                // set. Proposals without timelines never appear.
                var query = from t in _context.Timelines.AsNoTracking()
                            join p in _context.Propostas.AsNoTracking() on t.IdProposta equals p.Id
                            where p.AnaliseSureg != null
                            select new Tupla { Timeline = t, Proposta = p };

                if (_dataInicial.HasValue)
                {
                    // TruncateTime compares calendar days only, so with a start of the 10th at
                    // 18:00 a timeline created on the 10th at 08:00 still passes.
                    query = query.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime(q.Timeline.DataCriacao));
                }

                if (_dataFinal.HasValue)
                {
                    // Same day-level rule for the end, so the whole final day is included
                    // regardless of the time passed in.
                    query = query.Where(q => DbFunctions.TruncateTime(_dataFinal.Value) >= DbFunctions.TruncateTime(q.Timeline.DataCriacao));
                }

                query = query.OrderBy(q => q.Timeline.IdProposta).ThenBy(q => q.Timeline.DataCriacao);

                // The ordering is applied before grouping. Within each group the timelines stay
                // oldest first, and the key is the proposal id.
                var group = query.AsEnumerable().GroupBy(q => q.Timeline.IdProposta);

                var worksheet = _workbook.Worksheets.Add("Tempo de análise");
                var row = 1;
                var col = 1;

                // Each col++ advances one column. After the ten headers, col points one past the
                // last header.
                worksheet.Cells[row, col++].Value("Analista", style: ExcelHorizontalAlignment.Left);
                worksheet.Cells[row, col++].Value("Data da submissão da proposta", style: ExcelHorizontalAlignment.Left);
                worksheet.Cells[row, col++].Value("Data de envio para célula de digitação", style: ExcelHorizontalAlignment.Left);
                worksheet.Cells[row, col++].Value("Número da proposta", style: ExcelHorizontalAlignment.Left);
                worksheet.Cells[row, col++].Value("Número da agência", style: ExcelHorizontalAlignment.Left);
                worksheet.Cells[row, col++].Value("Agência", style: ExcelHorizontalAlignment.Left);
                worksheet.Cells[row, col++].Value("Regional", style: ExcelHorizontalAlignment.Left);
                worksheet.Cells[row, col++].Value("Linha", style: ExcelHorizontalAlignment.Left);
                worksheet.Cells[row, col++].Value("Pré aprovado", style: ExcelHorizontalAlignment.Left);
                worksheet.Cells[row, col++].Value("Status", style: ExcelHorizontalAlignment.Left);

                foreach (var item in group)
                {
                    var first = item.First();
                    // Blank analyst names are dropped and repeats removed. Two distinct names
                    // across the timelines give "A, B" in first-seen order.
                    var analistas = string.Join(", ", item.Select(q => q.Timeline.Analista).Where(q => !string.IsNullOrWhiteSpace(q)).Distinct());
                    DateTime? dataDeSubmissaoDaProposta = DataDeSubmissaoDaProposta(item);
                    DateTime? dataDeEnvioParaCelulaDeDigitacao = DataDeEnvioParaCelulaDeDigitacao(item);

                    // Proposals with no submission date produce no row at all, even though they
                    // matched the filters.
                    if (dataDeSubmissaoDaProposta != null)
                    {
                        // The location and resource type come from the earliest timeline in the
                        // group. Region, pre-approval and status come from the proposal.
                        var proposta = first.Timeline;
                        var p = first.Proposta;

                        row = row + 1;
                        col = 1;

                        worksheet.Cells[row, col++].Value(analistas, style: ExcelHorizontalAlignment.Left);
                        worksheet.Cells[row, col++].Value(dataDeSubmissaoDaProposta, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.Date);
                        worksheet.Cells[row, col++].Value(dataDeEnvioParaCelulaDeDigitacao, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.Date);
                        worksheet.Cells[row, col++].Value(item.Key, style: ExcelHorizontalAlignment.Left);
                        worksheet.Cells[row, col++].Value(proposta.NumeroUnidadeAtendimento, style: ExcelHorizontalAlignment.Left);
                        worksheet.Cells[row, col++].Value(proposta.NomeUnidadeAtendimento, style: ExcelHorizontalAlignment.Left);
                        worksheet.Cells[row, col++].Value(p.UnidadeDeAtendimento.Regiao.Nome, style: ExcelHorizontalAlignment.Left);
                        worksheet.Cells[row, col++].Value(proposta.TipoDeRecurso.DisplayName(), style: ExcelHorizontalAlignment.Left);
                        // ?? binds tighter than ?:, so a missing PreAprovado counts as false and
                        // prints "Não".
                        worksheet.Cells[row, col++].Value(p.PreAprovado?.Aprovado ?? false ? "Sim" : "Não", style: ExcelHorizontalAlignment.Center);
                        worksheet.Cells[row, col++].Value(p.Status.DisplayName(), style: ExcelHorizontalAlignment.Left);
                    }
                }

                // Uses the column counter left by the last written row (or by the header when no
                // rows exist) to bold, centre and autofit the header row.
                for (int i = 1; i <= col; i++)
                {
                    var cell = worksheet.Cells[1, i];
                    cell.Style.Font.Bold = true;
                    cell.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    worksheet.Column(i).AutoFit();
                }

                return excelPacker.GetAsByteArray();
            }
        }

        /// <summary>
        /// Named projection type so the query can carry both the timeline and its proposal through
        /// the filters, ordering and grouping.
        /// </summary>
        private class Tupla
        {
            public Timeline Timeline { get; set; }

            public Proposta Proposta { get; set; }
        }

        private static DateTime? DataDeSubmissaoDaProposta(IGrouping<int, Tupla> item)
        {
            // Priority: creation date of the earliest "HistoricoAnaliseSureg" timeline, then
            // DataEnviadoSureg of the earliest "Proposta" timeline. A matching timeline whose date
            // is null falls through to the next option.
            var timeline = item.FirstOrDefault(q => q.Timeline.Tipo == "HistoricoAnaliseSureg")?.Timeline.DataCriacao ??
                item.FirstOrDefault(q => q.Timeline.Tipo == "Proposta")?.Timeline.DataEnviadoSureg;

            if (timeline != null)
            {
                return timeline;
            }

            // Last fallback: the earliest timeline of any type that has DataEnviadoSureg. Returns
            // null if none does.
            var proposta = item.FirstOrDefault(q => q.Timeline.DataEnviadoSureg != null);

            return proposta?.Timeline.DataEnviadoSureg;
        }

        private static DateTime? DataDeEnvioParaCelulaDeDigitacao(IGrouping<int, Tupla> item)
        {
            // Takes the earliest timeline with a typing-cell date. Null when the proposal was
            // never sent there.
            var historicoDeEnvioParaCelulaDeDigitacao = item.FirstOrDefault(q => q.Timeline.DataEnviadoCelulaDigitacao != null);

            return historicoDeEnvioParaCelulaDeDigitacao?.Timeline.DataEnviadoCelulaDigitacao;
        }
    }
}
