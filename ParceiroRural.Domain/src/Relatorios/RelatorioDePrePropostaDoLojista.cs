/*
 * Builds an Excel workbook of shop pre-proposals that already have a proposal, one row per
 * pre-proposal, and returns the file as bytes. Gerar loads the requesting user and stores the
 * optional filters in fields. It then opens an EPPlus package and calls GerarPlanilha, which reads
 * those fields and writes into the shared workbook, so GerarPlanilha only works after Gerar has
 * set them. The query narrows by the user's units, then by the optional unit and dates, and is
 * sorted. It fills a header row and one row per record, then styles the header and fits the column
 * widths. Because per-call values live in fields, concurrent calls on one instance would overwrite
 * each other's filters.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Linq;
using System.Data.Entity;
using IronBug.Helpers;

namespace ParceiroRural.Domain.Relatorios
{
    /// <summary>
    /// Internal implementation of the report contract, so callers reach it through the interface.
    /// </summary>
    internal sealed class RelatorioDePrePropostaDoLojista : IRelatorioDePrePropostaDoLojista
    {
        /// <summary>
        /// Source of both the requesting user and the pre-proposal rows.
        /// </summary>
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Set at the start of each Gerar call and read by GerarPlanilha to decide the unit scope.
        /// </summary>
        private Usuario _usuario;

        /// <summary>
        /// Optional upper bound on the pre-proposal date; null leaves the range open at the end.
        /// </summary>
        private DateTime? _dataFinal;

        /// <summary>
        /// Optional lower bound on the pre-proposal date, and an optional unit id; null means no
        /// filter for either.
        /// </summary>
        private DateTime? _dataInicial;
        private int? _idUnidadeDeAtendimento;
        /// <summary>
        /// Workbook of the package opened in Gerar, valid only while that package is still
        /// undisposed.
        /// </summary>
        private ExcelWorkbook _workbook;

        public RelatorioDePrePropostaDoLojista
            (
                IParceiroRuralContext context
            )
        {
            _context = context;
        }

        /// <summary>
        /// Throws from First when no user has the given id, before any workbook is created. Null
        /// filters leave that dimension unrestricted.
        /// </summary>
        public byte[] Gerar(int idUsuario, int? idUnidadeDeAtendimento, DateTime? dataInicial, DateTime? dataFinal)
        {
            _usuario = _context.Usuarios.First(q => q.Id == idUsuario);
            _idUnidadeDeAtendimento = idUnidadeDeAtendimento;
            _dataInicial = dataInicial;
            _dataFinal = dataFinal;

            // The bytes are taken inside the using block, because the package is disposed at its
            // end.
            using (var package = new ExcelPackage())
            {
                _workbook = package.Workbook;

                GerarPlanilha();

                return package.GetAsByteArray();
            }
        }

        private void GerarPlanilha()
        {
            var workhsheet = _workbook.Worksheets.Add("Pré-proposta do lojista");

            // Only pre-proposals tied to a proposal are kept, which lets the row loop read
            // item.Proposta members directly.
            var query = _context
                .PrePropostasDoLojista
                .Where(q => q.IdProposta != null);

            // Collaborators who are not administrators see only their own units, while
            // administrators and non-collaborators see all units.
            if (_usuario.EhColaborador() && _usuario.EhAdministrador() == false)
            {
                var idsUnidadeDeAtendimento = _usuario.IdsDasUnidades();

                // The id list is captured from memory, and Contains over it becomes a
                // set-membership test in the database query.
                query = query.Where(q => idsUnidadeDeAtendimento.Contains(q.Proposta.IdUnidadeAtendimento));
            }

            // This filter is ANDed with the scope above, so picking a unit outside a
            // collaborator's units yields an empty sheet.
            if (_idUnidadeDeAtendimento.HasValue)
            {
                query = query.Where(q => q.Proposta.IdUnidadeAtendimento == _idUnidadeDeAtendimento);
            }

            if (_dataInicial.HasValue)
            {
                // TruncateTime drops the time of day on both sides, so any record made during the
                // start day passes.
                query = query.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime(q.Data));
            }

            if (_dataFinal.HasValue)
            {
                // Same day-level comparison as above, so a record stamped late on the final day is
                // still included.
                query = query.Where(q => DbFunctions.TruncateTime(_dataFinal.Value) >= DbFunctions.TruncateTime(q.Data));
            }

            // Sorting by proposal id and then date keeps all pre-proposals of one proposal
            // together, oldest first.
            query = query.OrderBy(q => q.IdProposta).ThenBy(q => q.Data);

            // Row 1 holds the headers and data starts at row 2. coluna is post-incremented after
            // every write, so the order of writes fixes the column layout.
            var linha = 1;
            var coluna = 1;

            workhsheet.Cells[linha, coluna++].Value("Código", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Status", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Versão", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Valor", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Data criação original", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Data da versão", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Associado", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Conta corrente do associado", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Regional", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Agência", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Documento do associado", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Técnico/agrônomo", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Data da análise da ASTEC", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Área financiada", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Data do envio da análise técnica para a célula analista", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Data da análise sede", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Colaborador que analisou pela célula analista", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Data da análise da célula de formalização", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Número da cédula SIAC", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Observação da contratação", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Data de cadastro da operação na rede colaborativa", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Aprovação do crédito na rede colaborativa", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Colaborador que analisou pela célula formalizadora", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Linha de crédito", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("BNDES", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Data do último status", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Data do checkout", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Colaborador que efetuou checkout", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Lojista", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Matriz", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Parecer", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Data de envio para agência", alignment: ExcelHorizontalAlignment.Left);
            workhsheet.Cells[linha, coluna++].Value("Usuário que cancelou", alignment: ExcelHorizontalAlignment.Left);

            // Each loop starts a new row with coluna back at 1. Data cells must be written in the
            // same order as the headers above, since both just advance coluna.
            foreach (var item in query)
            {
                linha++;
                coluna = 1;

                var proposta = item.Proposta;

                workhsheet.Cells[linha, coluna++].Value(item.IdProposta, alignment: ExcelHorizontalAlignment.Left);
                // The status is shown through its display name, not its raw enum value.
                workhsheet.Cells[linha, coluna++].Value(proposta.Status.DisplayName(), alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(proposta.VersaoFormatada(), alignment: ExcelHorizontalAlignment.Left);
                // Money and area columns are right-aligned with the helper's decimal format, and
                // date columns are centered with its date-time format.
                workhsheet.Cells[linha, coluna++].Value(proposta.Valor, alignment: ExcelHorizontalAlignment.Right, decimalFormat: ExcelRangeHelper.DecimalFormat.Decimal);
                // Uses the earliest history entry's creation date as the original creation date,
                // falling back to the pre-proposal's own date when the proposal has no history.
                workhsheet.Cells[linha, coluna++].Value(proposta.HistoricosDaProposta.OrderBy(q => q.DataCriacao).FirstOrDefault()?.DataCriacao ?? item.Data, alignment: ExcelHorizontalAlignment.Center, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.DateTime);
                workhsheet.Cells[linha, coluna++].Value(proposta.DataCriacao, alignment: ExcelHorizontalAlignment.Center, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.DateTime);
                // Associate fields use null-conditional access, so a pre-proposal without an
                // associate leaves these cells empty.
                workhsheet.Cells[linha, coluna++].Value(item.Associado?.Nome, alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(item.Associado?.ContaCorrente, alignment: ExcelHorizontalAlignment.Center);
                // Regional is the name of the region that the proposal's service unit belongs to.
                workhsheet.Cells[linha, coluna++].Value(proposta.UnidadeDeAtendimento.Regiao.Nome, alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(proposta.UnidadeDeAtendimento.Nome, alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(item.Associado?.Documento, alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(proposta.TecnicoAgronomo?.Usuario.Nome, alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(proposta.AnaliseTecnica?.DataCriacao, alignment: ExcelHorizontalAlignment.Center, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.DateTime);
                // Adds up the financed area of every technical-analysis registration. An empty
                // collection gives 0, not an empty cell.
                workhsheet.Cells[linha, coluna++].Value(proposta.AnalisesTecnicaMatriculas.Sum(i => i.AreaFinanciada), alignment: ExcelHorizontalAlignment.Right, decimalFormat: ExcelRangeHelper.DecimalFormat.Decimal);
                // Max over nullable dates skips nulls and returns null only when all three are
                // null. For example, with only DataEnviadoSureg set, that single value is shown.
                workhsheet.Cells[linha, coluna++].Value(new DateTime?[] { proposta.AnaliseTecnica?.DataEnviadoSureg, proposta.DataEnviadoSureg, proposta.AnaliseTecnica?.DataCriacao }.Max(), alignment: ExcelHorizontalAlignment.Center, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.DateTime);
                workhsheet.Cells[linha, coluna++].Value(proposta.AnaliseSureg?.DataCriacao, alignment: ExcelHorizontalAlignment.Center, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.DateTime);
                // Only the analysis itself is null-checked, so an existing analysis is assumed to
                // carry a collaborator and user.
                workhsheet.Cells[linha, coluna++].Value(proposta.AnaliseSureg?.Colaborador.Usuario.Nome, alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(proposta.Kit?.Data, alignment: ExcelHorizontalAlignment.Center, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.DateTime);
                workhsheet.Cells[linha, coluna++].Value(proposta.AnaliseCelulaDigitacao?.NumeroCedulaSiac, alignment: ExcelHorizontalAlignment.Center);
                workhsheet.Cells[linha, coluna++].Value(proposta.AnaliseCelulaDigitacao?.Observacao, alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(proposta.AnaliseCelulaDigitacao?.DataOperacaoCadastrada, alignment: ExcelHorizontalAlignment.Center, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.DateTime);
                workhsheet.Cells[linha, coluna++].Value(proposta.AnaliseCelulaDigitacao?.DataDaAprovacaoDeCredito, alignment: ExcelHorizontalAlignment.Center, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.DateTime);
                // Takes the name of the collaborator on the kit record, which is empty when there
                // is no kit or no collaborator.
                workhsheet.Cells[linha, coluna++].Value(proposta.Kit?.Colaborador?.Usuario.Nome, alignment: ExcelHorizontalAlignment.Left);
                // Loan-type description and its BNDES flag are read without null checks, so every
                // proposal is expected to have a loan type.
                workhsheet.Cells[linha, coluna++].Value(proposta.TipoDeEmprestimo.Descricao, alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(proposta.TipoDeEmprestimo.Bndes, alignment: ExcelHorizontalAlignment.Center);
                workhsheet.Cells[linha, coluna++].Value(proposta.DataDoUltimoStatus, alignment: ExcelHorizontalAlignment.Center, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.DateTime);
                workhsheet.Cells[linha, coluna++].Value(proposta.DataCheckout, alignment: ExcelHorizontalAlignment.Center, dateTimeFormat: ExcelRangeHelper.DateTimeFormat.DateTime);
                // Missing names are written as empty strings instead of null, so these cells hold
                // an empty text value.
                workhsheet.Cells[linha, coluna++].Value(proposta.ColaboradorQueEfeutouCheckout?.Usuario?.Nome ?? "", alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(item.Lojista?.Usuario.Nome ?? "", alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(item.Lojista.Loja.Nome ?? "", alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(item.Parecer ?? "", alignment: ExcelHorizontalAlignment.Left);
                // Uses the first history entry with the Agencia status, formatted as a short date
                // string in the current culture, so this cell holds text, not an Excel date.
                workhsheet.Cells[linha, coluna++].Value(item.Historicos.FirstOrDefault(q => q.Status == Lojistas.Enums.StatusDaPrePropostaDoLojista.Agencia)?.Data.ToShortDateString() ?? "", alignment: ExcelHorizontalAlignment.Left);
                workhsheet.Cells[linha, coluna++].Value(item.UsuarioQueCancelou?.Nome ?? "", alignment: ExcelHorizontalAlignment.Left);
            }

            // Runs after the data so AutoFit sizes each column to its widest cell. When the query
            // returns no rows, coluna still holds its value from the header row.
            for (int celula = 1; celula <= coluna; celula++)
            {
                var estilo = workhsheet.Cells[1, celula].Style;

                estilo.Font.Bold = true;
                // Centering here replaces the left alignment the header cells were given when
                // written.
                estilo.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                workhsheet.Column(celula).AutoFit();
            }
        }
    }
}
