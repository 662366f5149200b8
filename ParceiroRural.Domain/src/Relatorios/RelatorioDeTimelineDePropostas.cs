/*
 * Builds an in-memory Excel workbook with two worksheets and returns it as bytes: one lists
 * proposal timeline entries joined to their proposals, the other lists data-entry-cell analyses.
 * Gerar stores the optional date bounds and the workbook in fields, then calls the two sheet
 * builders in turn, so both sheets share one package and the same whole-day filter. Each builder
 * writes a header row, fills the rows below from its ordered query, then bolds and centers the
 * header and auto-fits the columns.
 */
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using IronBug.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Globalization;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    /// <summary>
    /// Gerar overwrites the date and workbook fields on every call, so they describe only the most
    /// recent call.
    /// </summary>
    internal sealed class RelatorioDeTimelineDePropostas: IRelatorioDeTimelineDePropostas
    {
        #region Campos
        private readonly IParceiroRuralContext _context;
        private DateTime? _dataInicial;
        private DateTime? _dataFinal;
        /// <summary>
        /// Assigned only inside Gerar's using block, and both sheet builders rely on it being set
        /// before they run.
        /// </summary>
        private ExcelWorkbook _workbook;
        #endregion

        #region Construtor
        public RelatorioDeTimelineDePropostas(IParceiroRuralContext context)
        {
            _context = context;
        }
        #endregion

        #region Conteudo
        /// <summary>
        /// Either bound may be null, which leaves that side of the range open; with both null,
        /// every timeline and analysis row is exported.
        /// </summary>
        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal)
        {
            _dataFinal = dataFinal;
            _dataInicial = dataInicial;
            using (var package = new ExcelPackage())
            {
                // Sheets appear in the order the builders are called: "Timeline de propostas"
                // first, then "Contratação".
                _workbook = package.Workbook;
                GerarPlanilhaDeTimeline();
                GerarPlanilhaDaCelulaDeDigitacao();
                // Serialized here, while the package is still open, before the using block
                // disposes it.
                return package.GetAsByteArray();
            }
        }

        private void GerarPlanilhaDeTimeline()
        {
            var timelineQuery = _context.Timelines
                .AsNoTracking();
            var propostaQuery = _context.Propostas
                .AsNoTracking();

            // Inner join, so a timeline whose IdProposta matches no proposal is left out; the
            // proposal supplies only the formatted versioned number.
            var joinQuery = timelineQuery.Join(propostaQuery,
                t => t.IdProposta,
                p => p.Id,
                (t, p) => new { Timeline = t, Proposta = p });

            if (_dataInicial.HasValue)
            {
                // TruncateTime drops the time on both sides inside the database query, so bounds
                // count by whole day: a start bound at 15:30 still admits an entry created at
                // 08:00 that same day.
                joinQuery = joinQuery.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime((DateTime?) q.Timeline.DataCriacao));
            }

            if (_dataFinal.HasValue)
            {
                // Same day-level comparison for the end bound: an end value at 09:00 still keeps
                // entries created at 23:59 that day.
                joinQuery = joinQuery.Where(q => DbFunctions.TruncateTime((DateTime?)_dataFinal.Value) >= DbFunctions.TruncateTime((DateTime?)q.Timeline.DataCriacao));
            }

            // Keeps each proposal's entries together in creation order, so its history reads top
            // to bottom.
            joinQuery = joinQuery.OrderBy(q => q.Timeline.IdProposta)
                .ThenBy(q=>q.Timeline.DataCriacao);

            var worksheet = _workbook.Worksheets.Add("Timeline de propostas");

            // Row 1 is the header; coluna advances after each write, so header order must match
            // the order of values written in the loop.
            var linha = 1;
            var coluna = 1;
            worksheet.Cells[linha, coluna++].Value(
               "Nº Proposta");
            worksheet.Cells[linha, coluna++].Value(
              "Nº Proposta com versão");
            worksheet.Cells[linha, coluna++].Value(
             "Versão");
            worksheet.Cells[linha, coluna++].Value(
               "Tipo");
            worksheet.Cells[linha, coluna++].Value(
               "Data Criação");
            worksheet.Cells[linha, coluna++].Value(
              "DataEnviadoAnalisaTecnica");
            worksheet.Cells[linha, coluna++].Value(
               "DataEnviadoSureg");
            worksheet.Cells[linha, coluna++].Value(
               "DataEnviadoCoordenador");
            worksheet.Cells[linha, coluna++].Value(
               "DataEnviadoCriador");
            worksheet.Cells[linha, coluna++].Value(
               "DataEnviadoCelulaDigitacao");
            worksheet.Cells[linha, coluna++].Value(
               "Número da agência");
            worksheet.Cells[linha, coluna++].Value(
               "Agência");
            worksheet.Cells[linha, coluna++].Value(
              "Tipo de recurso");
            worksheet.Cells[linha, coluna++].Value(
              "Analista");


            // Enumerating executes the query; each result fills the next row, starting at row 2.
            foreach (var item in joinQuery)
            {
                linha++;
                coluna = 1;
                worksheet.Cells[linha, coluna++].Value(item.Timeline.IdProposta);
                worksheet.Cells[linha, coluna++].Value(PropostaHelper.VersaoFormatada(item.Proposta));
                worksheet.Cells[linha, coluna++].Value(item.Timeline.Versao);
                worksheet.Cells[linha, coluna++].Value(item.Timeline.Tipo);
                // Creation date uses the application's default culture, while the following dates
                // use plain ToString() and so the current thread culture.
                worksheet.Cells[linha, coluna++].Value(item.Timeline.DataCriacao.ToString(App.CulturaPadrao));
                worksheet.Cells[linha, coluna++].Value(item.Timeline.DataEnviadoAnalisaTecnica.ToString());
                worksheet.Cells[linha, coluna++].Value(item.Timeline.DataEnviadoSureg.ToString());
                worksheet.Cells[linha, coluna++].Value(item.Timeline.DataEnviadoCoordenador.ToString());
                worksheet.Cells[linha, coluna++].Value(item.Timeline.DataEnviadoCriador.ToString());
                worksheet.Cells[linha, coluna++].Value(item.Timeline.DataEnviadoCelulaDigitacao.ToString());
                worksheet.Cells[linha, coluna++].Value(item.Timeline.NumeroUnidadeAtendimento);
                worksheet.Cells[linha, coluna++].Value(item.Timeline.NomeUnidadeAtendimento);
                worksheet.Cells[linha, coluna++].Value(item.Timeline.TipoDeRecurso.DisplayName());
                worksheet.Cells[linha, coluna++].Value(item.Timeline.Analista);
            }


            // Styling touches only row 1; AutoFit runs after the data rows exist, so widths take
            // their contents into account.
            for (int i = 1; i <= coluna; i++)
            {
                var style = worksheet.Cells[1, i].Style;
                style.Font.Bold = true;
                style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                worksheet.Column(i).AutoFit();
            }
        }

        private void GerarPlanilhaDaCelulaDeDigitacao()
        {
            var worksheet = _workbook.Worksheets.Add("Contratação");

            // Unlike the timeline query this one is not marked AsNoTracking, and the proposal is
            // reached through a navigation property instead of a join.
            var query = _context.AnalisesCelulaDigitacao.AsQueryable();
            if (_dataInicial.HasValue)
            {
                // Same inclusive whole-day filter as the timeline sheet, applied to the analysis
                // creation date.
                query = query.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime((DateTime?)q.DataCriacao));
            }

            if (_dataFinal.HasValue)
            {
                query = query.Where(q => DbFunctions.TruncateTime((DateTime?)_dataFinal.Value) >= DbFunctions.TruncateTime((DateTime?)q.DataCriacao));
            }

            // Ordered by proposal, then creation time, matching the timeline sheet so the two can
            // be read side by side.
            query = query.OrderBy(q => q.IdProposta).ThenBy(q=>q.DataCriacao);
            var linha = 1;
            var coluna = 1;
            worksheet.Cells[linha, coluna++].Value(
                "Nº Proposta");
            worksheet.Cells[linha, coluna++].Value(
              "DataEnviadoParaCelulaDigitacao");
            worksheet.Cells[linha, coluna++].Value(
             "DataCriacao");
            worksheet.Cells[linha, coluna++].Value(
               "Colaborador");
            worksheet.Cells[linha, coluna++].Value(
               "ColaboradorQueAtualizouCadastro");
            worksheet.Cells[linha, coluna++].Value(
               "DataCadastroAtualizado");
            worksheet.Cells[linha, coluna++].Value(
               "ColaboradorQueCadastrouOperacao");
            worksheet.Cells[linha, coluna++].Value(
               "DataOperacaoCadastrada");
            worksheet.Cells[linha, coluna++].Value(
               "DataDaAprovacaoDeCredito");



            foreach (var item in query)
            {
                linha++;
                coluna = 1;
                worksheet.Cells[linha, coluna++].Value(item.IdProposta);
                // The sent-to-cell date comes from the related proposal and is passed with a
                // date-only format option instead of being turned into text like the other dates.
                worksheet.Cells[linha, coluna++].Value(
                    item.Proposta.DataEnviadoCelulaDigitacaoOperacaoCadastrada, 
                    false, false, false,
                    ExcelRangeHelper.DateTimeFormat.Date);
                // Invariant culture here differs from the App.CulturaPadrao formatting used for
                // creation dates on the timeline sheet.
                worksheet.Cells[linha, coluna++].Value(item.DataCriacao.ToString(CultureInfo.InvariantCulture));
                // When no collaborator is linked, ?. yields a null name and the cell gets no text.
                worksheet.Cells[linha, coluna++].Value(item.Colaborador?.Usuario.Nome);
                worksheet.Cells[linha, coluna++].Value(item.ColaboradorAtualizouCadastro?.Usuario.Nome);
                worksheet.Cells[linha, coluna++].Value(item.DataCadastroAtualizado.ToString());
                worksheet.Cells[linha, coluna++].Value(item.ColaboradorCadastrouOperacao?.Usuario.Nome);
                worksheet.Cells[linha, coluna++].Value(item.DataOperacaoCadastrada.ToString());
                worksheet.Cells[linha, coluna++].Value(item.DataDaAprovacaoDeCredito.ToString());
            }

            // Same header styling and auto-fit as the timeline sheet, over this sheet's columns.
            for (int i = 1; i <= coluna; i++)
            {
                var style = worksheet.Cells[1, i].Style;
                style.Font.Bold = true;
                style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                worksheet.Column(i).AutoFit();
            }
        }
        #endregion
    }
}
