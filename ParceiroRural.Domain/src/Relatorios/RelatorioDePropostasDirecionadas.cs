/*
 * Builds an Excel workbook of resale or directed loan proposals and returns it as bytes. The EF
 * query is built step by step from the filter's date range, the requesting user's role, the
 * service unit and the BNDES choice, and nothing runs until the foreach enumerates it. One shared
 * column counter walks the header row, each data row and the final styling loop. Header labels and
 * data cells must therefore stay in the same order and count.
 */
using IronBug.Helpers;
using ParceiroRural.Domain.Dashboard.Propostas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Relatorios.Enums;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    /// <summary>
    /// Turns a management report filter into a single-sheet spreadsheet of proposals, reading
    /// everything through the injected context.
    /// </summary>
    public class RelatorioDePropostasDirecionadas : IRelatorioDePropostasDirecionadas
    {
        /// <summary>
        /// Source for users and proposals; it is only read here.
        /// </summary>
        private readonly Context.IParceiroRuralContext _context;

        public RelatorioDePropostasDirecionadas(Context.IParceiroRuralContext context)
        {
            _context = context;
        }
        /// <summary>
        /// Expects filtro.IdColaborador to match an existing user, since First throws
        /// InvalidOperationException when none does. Returns the serialized workbook, which has
        /// only the header row when nothing matches.
        /// </summary>
        public byte[] Gerar(FiltroRelatorioGerencialDePropostas filtro)
        {
            var usuario = _context.Usuarios.First(q => q.Id == filtro.IdColaborador);
            // Includes eager-load the navigations that the row loop reads. The helper's predicate
            // limits the rows to proposals with a resale or that are directed, before any other
            // filter is added.
            var propostas = _context.Propostas.Include(q => q.TipoDeEmprestimo)
                .Include(q => q.AnaliseCelulaDigitacao)
                .Include(q => q.AnaliseSureg)
                .Include(q => q.AnalisesTecnicaMatriculas)
                .Include(q => q.Associado)
                .Include(q => q.Colaborador.Usuario)
                .Include(q => q.HistoricosDaProposta)
                .Include(q => q.Kit.Colaborador.Usuario)
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.TecnicoAgronomo.Usuario)
                .Include(q => q.UnidadeDeAtendimento)
                .Include(q => q.PreAprovado)
                .Where(FiltroDePropostaHelper.ComRevendaOuDirecionado(filtro.Filtro).Predicate());

            // TruncateTime compares calendar dates only, so both bounds are inclusive whole days.
            // With DataInicial at 15:00 on the 10th, a proposal created at 08:00 on the 10th is
            // still included.
            if (filtro.DataInicial != null) { propostas = propostas.Where(q => DbFunctions.TruncateTime(filtro.DataInicial) <= DbFunctions.TruncateTime(q.DataCriacao)); }
            if (filtro.DataFinal != null) { propostas = propostas.Where(q => DbFunctions.TruncateTime(filtro.DataFinal) >= DbFunctions.TruncateTime(q.DataCriacao)); }

            // Creators see only their own proposals. Managers see proposals from the service units
            // linked to their user. Any other user gets no scope restriction from this block.
            if (usuario.EhCriador())
            {
                propostas = propostas.Where(q => q.IdColaborador == filtro.IdColaborador);
            }
            else if (usuario.EhGerente())
            {
                // Contains over this id list becomes a set filter in the query. A manager with no
                // linked units therefore gets a report with no data rows.
                var idsUnidadeDeAtendimento = usuario.UsuariosUnidadeDeAtendimento.Select(q => q.IdUnidadeAtendimento);
                propostas = propostas.Where(q => idsUnidadeDeAtendimento.Contains(q.IdUnidadeAtendimento));
            }

            // This adds to the manager scope rather than replacing it. A unit outside the
            // manager's set yields no rows.
            if (filtro.IdUnidadeDeAtendimento != null) { propostas = propostas.Where(q => q.IdUnidadeAtendimento == filtro.IdUnidadeDeAtendimento); }
            // Only Sim and Nao restrict by BNDES operation type. Any other value leaves the query
            // unchanged.
            switch (filtro.FiltroBndes)
            {
                case TipoDeFiltroNullBoolean.Nao: propostas = propostas.Where(q => q.TipoDeEmprestimo.TipoDeOperacao != Domain.TiposDeEmprestimos.Enums.TipoDeOperacao.Bndes); break;
                case TipoDeFiltroNullBoolean.Sim: propostas = propostas.Where(q => q.TipoDeEmprestimo.TipoDeOperacao == Domain.TiposDeEmprestimos.Enums.TipoDeOperacao.Bndes); break;
            }

            // Ascending by last status date, so the oldest status changes come first in the sheet.
            propostas = propostas.OrderBy(q => q.DataDoUltimoStatus);

            // The package is disposed when the using block exits, after the bytes have been
            // produced.
            using (var excelPackage = new OfficeOpenXml.ExcelPackage())
            {
                var ws = excelPackage.Workbook.Worksheets.Add("Revendas");
                // EPPlus cell indexes are 1-based. Row 1 holds the headers and data starts at row
                // 2.
                var row = 1;
                var column = 1;
                // Each header's position must match the cell written at the same column index in
                // the loop below.
                ws.Cells[row, column++].Value("Código");
                ws.Cells[row, column++].Value("Status");
                ws.Cells[row, column++].Value("Versão");
                ws.Cells[row, column++].Value("Valor");
                ws.Cells[row, column++].Value("Data criação original");
                ws.Cells[row, column++].Value("Data da versão");
                ws.Cells[row, column++].Value("Associado");
                ws.Cells[row, column++].Value("Conta corrente do associado");
                ws.Cells[row, column++].Value("Regional");
                ws.Cells[row, column++].Value("Agência");
                ws.Cells[row, column++].Value("Documento do associado");
                ws.Cells[row, column++].Value("Técnico/agrônomo");
                ws.Cells[row, column++].Value("Data da análise da ASTEC");
                ws.Cells[row, column++].Value("Área financiada");
                ws.Cells[row, column++].Value("Data do envio da análise da ASTEC para a célula analista");
                ws.Cells[row, column++].Value("Data da análise sede");
                ws.Cells[row, column++].Value("Colaborador que analisou pela célula analista");
                ws.Cells[row, column++].Value("Data da análise da célula de formalização");
                ws.Cells[row, column++].Value("Número da cédula SIAC");
                ws.Cells[row, column++].Value("Observação da contratação");
                ws.Cells[row, column++].Value("Data de cadastro da operação na rede colaborativa");
                ws.Cells[row, column++].Value("Aprovação do crédito na rede colaborativa");
                ws.Cells[row, column++].Value("Colaborador que analisou pela célula formalizadora");
                ws.Cells[row, column++].Value("Linha de crédito");
                ws.Cells[row, column++].Value("BNDES");
                ws.Cells[row, column++].Value("Data do último status");
                ws.Cells[row, column++].Value("Data do checkout");
                ws.Cells[row, column++].Value("Colaborador que efetuou checkout");
                ws.Cells[row, column++].Value("Vendedor");
                ws.Cells[row, column++].Value("Revenda");
                ws.Cells[row, column++].Value("Parecer");
                ws.Cells[row, column++].Value("Data de envio para agência");
                ws.Cells[row, column++].Value("Usuário que cancelou");
                // Enumerating here runs the composed query once. Each proposal resets the column
                // to 1 on a new row.
                foreach (var p in propostas)
                {
                    row++;
                    column = 1;
                    // Only the first resale is reported. It is null when the proposal has none,
                    // which is why the last six columns fall back to empty strings.
                    var revenda = p.Revendas.FirstOrDefault();
                    ws.Cells[row, column++].Value(p.Id);
                    ws.Cells[row, column++].Value(p.Status.DisplayName());
                    ws.Cells[row, column++].Value(p.VersaoFormatada());
                    ws.Cells[row, column++].Value(p.Valor, ExcelRangeHelper.DecimalFormat.Decimal);
                    // The original creation date is the earliest history entry's date. It falls
                    // back to the proposal's own DataCriacao when there is no history, for example
                    // a brand-new proposal with no history entries.
                    ws.Cells[row, column++].Value(p.HistoricosDaProposta.OrderBy(q => q.DataCriacao).FirstOrDefault()?.DataCriacao ?? p.DataCriacao, ExcelRangeHelper.DateTimeFormat.DateTime, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.DataCriacao, ExcelRangeHelper.DateTimeFormat.DateTime, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.Associado.Nome);
                    ws.Cells[row, column++].Value(p.Associado.ContaCorrente, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.UnidadeDeAtendimento.Regiao.Nome);
                    ws.Cells[row, column++].Value(p.UnidadeDeAtendimento.Nome);
                    ws.Cells[row, column++].Value(p.Associado.Documento);
                    ws.Cells[row, column++].Value(p.TecnicoAgronomo?.Usuario.Nome);
                    ws.Cells[row, column++].Value(p.AnaliseTecnica?.DataCriacao, ExcelRangeHelper.DateTimeFormat.DateTime, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    // Sums the financed area of every registration analysis. An empty collection
                    // gives 0.
                    ws.Cells[row, column++].Value(p.AnalisesTecnicaMatriculas.Sum(i => i.AreaFinanciada), ExcelRangeHelper.DecimalFormat.Decimal);
                    // Max over nullable dates skips nulls and returns null only when all three are
                    // null. For example, if the analysis has no send date, the proposal's send
                    // date is the 5th and the analysis was created on the 3rd, the cell shows the
                    // 5th.
                    ws.Cells[row, column++].Value(new[] { p.AnaliseTecnica?.DataEnviadoSureg, p.DataEnviadoSureg, p.AnaliseTecnica?.DataCriacao }.Max(), ExcelRangeHelper.DateTimeFormat.DateTime, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.AnaliseSureg?.DataCriacao, ExcelRangeHelper.DateTimeFormat.DateTime, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.AnaliseSureg?.Colaborador.Usuario.Nome);
                    ws.Cells[row, column++].Value(p.Kit?.Data, ExcelRangeHelper.DateTimeFormat.DateTime, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.AnaliseCelulaDigitacao?.NumeroCedulaSiac, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.AnaliseCelulaDigitacao?.Observacao);
                    ws.Cells[row, column++].Value(p.AnaliseCelulaDigitacao?.DataOperacaoCadastrada, ExcelRangeHelper.DateTimeFormat.DateTime, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.AnaliseCelulaDigitacao?.DataDaAprovacaoDeCredito, ExcelRangeHelper.DateTimeFormat.DateTime, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.Kit?.Colaborador?.Usuario.Nome);
                    ws.Cells[row, column++].Value(p.TipoDeEmprestimo.Descricao);
                    ws.Cells[row, column++].Value(p.TipoDeEmprestimo.Bndes, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.DataDoUltimoStatus, ExcelRangeHelper.DateTimeFormat.DateTime, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.DataCheckout, ExcelRangeHelper.DateTimeFormat.DateTime, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center);
                    ws.Cells[row, column++].Value(p.ColaboradorQueEfeutouCheckout?.Usuario?.Nome ?? "");
                    ws.Cells[row, column++].Value(revenda?.Vendedor.Usuario.Nome ?? "");
                    ws.Cells[row, column++].Value(revenda?.Vendedor.EmpresaDeRevenda.Nome ?? "");
                    ws.Cells[row, column++].Value(revenda?.Parecer ?? "");
                    // Unlike the other dates, this one is written as text using the current
                    // culture's short date pattern, not as a formatted date cell.
                    ws.Cells[row, column++].Value(revenda?.DataDeEnvioParaAgencia == null ? "" : revenda.DataDeEnvioParaAgencia.Value.ToShortDateString());
                    ws.Cells[row, column++].Value(revenda?.UsuarioQueCancelou?.Nome ?? "");
                }
                // Column still holds the value left by the last filled row, or by the header row
                // when there were no rows. Each of those columns gets a bold, centred header and
                // an auto-fitted width.
                for (int i = 1; i <= column; i++)
                {
                    var cell = ws.Cells[1, i].Style;
                    cell.Font.Bold = true;
                    cell.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                    ws.Column(i).AutoFit();
                }

                // Serializes the whole package into the returned array before disposal.
                return excelPackage.GetAsByteArray();
            }
        }
    }
}
