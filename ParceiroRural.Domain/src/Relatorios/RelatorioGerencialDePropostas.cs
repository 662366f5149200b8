/*
 * Builds an Excel workbook with one "Propostas" sheet listing loan proposals and returns it as a
 * byte array. Gerar loads the requesting user, composes a deferred query with eager includes and
 * the filter's predicate, then narrows it by date range, the manager's units, a chosen unit and
 * the BNDES option before ordering it. Cancelled proposals from the last 30 days are loaded into
 * memory once and scanned per row to list similar proposals. The header row and every data row
 * share one column counter, so their write order must match column for column.
 */
#pragma warning disable CS8632 // Anotação de tipo anulável só deve ser usada em código dentro do contexto de anotações de 'anulável'.

using System;
using System.Data.Entity;
using System.Linq;
using IronBug.Helpers;
using DateTimeHelper = IronBug.Helpers.DateTimeHelper;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Relatorios.Enums;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;

namespace ParceiroRural.Domain.Relatorios
{
    /// <summary>
    /// Report generator behind IRelatorioGerencialDePropostas; its only state is the injected
    /// context used for both the proposal query and the lookup of cancelled proposals.
    /// </summary>
    internal sealed class RelatorioGerencialDePropostas : IRelatorioGerencialDePropostas
    {
        /// <summary>
        /// Context used for every read in Gerar; this class never saves through it.
        /// </summary>
        private readonly IParceiroRuralContext _context;

        public RelatorioGerencialDePropostas(IParceiroRuralContext context)
        {
            this._context = context;
        }

        /// <summary>
        /// Returns the bytes of an .xlsx file with one header row and one row per proposal that
        /// passes every filter, oldest DataDoUltimoStatus first. If no proposal matches, the file
        /// still has the header row.
        /// </summary>
        public byte[] Gerar(FiltroRelatorioGerencialDePropostas filtro)
        {
            // First throws when no user has filtro.IdColaborador, so the report cannot be built
            // for an unknown requester. The loaded user decides the manager restriction below.
            var colaboradorQueFezOFiltro = this._context.Usuarios.First(q => q.Id == filtro.IdColaborador);
            // The query is deferred: the Where calls added below become SQL conditions, and it
            // only runs in the foreach. AsNoTracking means the in-memory changes made while
            // writing rows only affect the objects used for the output. The Includes bring the
            // navigations read per row in with the same query.
            var propostas = this._context.Propostas.AsNoTracking()
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.TipoDeSubcultura.TipoDeCultura)
                .Include(q => q.AnaliseCelulaDigitacao)
                .Include(q => q.AnaliseTecnica)
                .Include(q => q.AnaliseSureg.Colaborador.Usuario)
                .Include(q => q.AnalisesTecnicaMatriculas)
                .Include(q => q.Associado)
                .Include(q => q.Colaborador.Usuario)
                .Include(q => q.ColaboradorQueEfeutouCheckout.Usuario)
                .Include(q => q.HistoricosDaProposta)
                .Include(q => q.Kit.Colaborador.Usuario)
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.TecnicoAgronomo.Usuario)
                .Include(q => q.UnidadeDeAtendimento.Regiao)
                .Include(q => q.PreAprovado)
                .Include(q => q.Revendas)
                .Where(filtro.Filtro.Predicate());

            // hoje keeps its time of day, so the cancellation window ends at the current moment,
            // not at midnight.
            var hoje = DateTimeHelper.HorarioDeBrasilia(DateTime.Now);
            // Two steps of 15 days give 30 days back from hoje; with hoje on day 31 at 10:00, the
            // window starts on day 1 at 10:00.
            var dataInicialComMenosDias = hoje.AddDays(-15).AddDays(-15);

            // Propostas canceladas nos últimos 30 dias, usadas na busca de propostas semelhantes
            var propostasCanceladas = this._context.Propostas.Where(q =>
                q.Status == StatusDaProposta.Cancelado &&
                q.DataCancelado != null &&
                dataInicialComMenosDias <= q.DataCancelado &&
                hoje >= q.DataCancelado).ToList();

            // A null DataInicial leaves the start of the creation range open.
            if (filtro.DataInicial != null)
            {
                // TruncateTime drops the time on both sides, so a proposal created at 17:00 on the
                // DataInicial day is still kept.
                propostas = propostas.Where(q => DbFunctions.TruncateTime(filtro.DataInicial) <= DbFunctions.TruncateTime(q.DataCriacao));
            }

            // A null DataFinal leaves the end of the range open.
            if (filtro.DataFinal != null)
            {
                // Comparing dates only makes DataFinal inclusive for its whole day.
                propostas = propostas.Where(q => DbFunctions.TruncateTime(filtro.DataFinal) >= DbFunctions.TruncateTime(q.DataCriacao));
            }

            // Managers only see proposals from the service units linked to their own user; other
            // users are not restricted here.
            if (UsuarioHelper.EhGerente(colaboradorQueFezOFiltro))
            {
                // Contains on this id list becomes an IN condition in SQL; a manager with no
                // linked units gets no proposals.
                var idsUnidadeDeAtendimento = colaboradorQueFezOFiltro.UsuariosUnidadeDeAtendimento.Select(q => q.IdUnidadeAtendimento);
                propostas = propostas.Where(q => idsUnidadeDeAtendimento.Contains(q.IdUnidadeAtendimento));
            }

            // This condition is ANDed with the manager restriction, so a manager who picks a unit
            // outside their own gets an empty report.
            if (filtro.IdUnidadeDeAtendimento != null)
            {
                propostas = propostas.Where(q => q.IdUnidadeAtendimento == filtro.IdUnidadeDeAtendimento);
            }

            // Todos means no BNDES filter, so both BNDES and non-BNDES credit lines are kept.
            if (filtro.FiltroBndes != TipoDeFiltroNullBoolean.Todos)
            {
                // Sim keeps only BNDES operations and Nao keeps all others; any other value leaves
                // the query unchanged.
                switch (filtro.FiltroBndes)
                {
                    case TipoDeFiltroNullBoolean.Sim:
                        propostas = propostas.Where(q => q.TipoDeEmprestimo.TipoDeOperacao == TipoDeOperacao.Bndes);
                        break;

                    case TipoDeFiltroNullBoolean.Nao:
                        propostas = propostas.Where(q => q.TipoDeEmprestimo.TipoDeOperacao != TipoDeOperacao.Bndes);
                        break;
                }
            }

            // Ascending order, so the proposal with the oldest last status change comes first.
            propostas = propostas.OrderBy(q => q.DataDoUltimoStatus);

            // The using block disposes the package after GetAsByteArray has produced the bytes.
            using (ExcelPackage package = new ExcelPackage())
            {
                ExcelWorksheet worksheetPropostas = package.Workbook.Worksheets.Add("Propostas");
                // Row 1 holds the headers; each Value call below advances column by one after
                // writing.
                int row = 1;
                int column = 1;

                // Headers are written left aligned here and later restyled as bold and centered by
                // the loop after the rows.
                worksheetPropostas.Cells[row, column++].Value(
                    "Código",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Status",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Versão",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Valor",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Data criação original",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Data da versão",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Associado",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Conta corrente do associado",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Regional",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Agência",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Documento do associado",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Técnico/agrônomo",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Data da análise da ASTEC",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Área financiada",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                // This header matches the cell that takes the latest of three dates in each row.
                worksheetPropostas.Cells[row, column++].Value(
                    "Data do envio da análise da ASTEC para a célula analista",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Data da análise sede",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Colaborador que analisou pela célula analista",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Data da análise da célula de formalização",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Número da cédula SIAC",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Observação da contratação",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Data de cadastro da operação na rede colaborativa",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Aprovação do crédito na rede colaborativa",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Colaborador que analisou pela célula formalizadora",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Linha de crédito",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Cultura",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Garantia",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "BNDES",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Renovação simplificada",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Data do último status",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Data do checkout",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Colaborador que efetuou checkout",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Pré-aprovado",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Revenda",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Assinatura presencial ou a distância",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Criador",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Orçamento padrão",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Data de inatividade",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Proagro",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Seguro",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Contratado no Belterel",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                // Filled from the in-memory list of recently cancelled proposals, not from the
                // main query.
                worksheetPropostas.Cells[row, column++].Value(
                    "Propostas semelhantes",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                worksheetPropostas.Cells[row, column++].Value(
                    "Fluxo novo",
                    alignmentVertical: ExcelVerticalAlignment.Center,
                    alignmentHorizontal: ExcelHorizontalAlignment.Left);

                // Enumerating runs the composed query once, with all the includes and filters
                // applied.
                foreach (var item in propostas)
                {
                    // Incrementing first makes the first proposal land on row 2, right under the
                    // headers.
                    row++;
                    // Each row restarts at column 1 so its cells line up with the headers written
                    // above.
                    column = 1;

                    worksheetPropostas.Cells[row, column++].Value(item.Id);

                    worksheetPropostas.Cells[row, column++].Value(item.Status.DisplayName());

                    // VersaoFormatada fills the "Versão" column, next to the status display name.
                    worksheetPropostas.Cells[row, column++].Value(item.VersaoFormatada());

                    // Decimal format and right alignment for the amount, matching the "Valor"
                    // header.
                    worksheetPropostas.Cells[row, column++].Value(item.Valor, false, false, false, ExcelRangeHelper.DecimalFormat.Decimal, ExcelHorizontalAlignment.Right);

                    // "Data criação original" is the earliest history entry date; with histories
                    // on day 5 and day 3 it shows day 3, and with no history it falls back to the
                    // proposal's own DataCriacao.
                    worksheetPropostas.Cells[row, column++].Value(
                        item.HistoricosDaProposta.OrderBy(q => q.DataCriacao).FirstOrDefault()?.DataCriacao ?? item.DataCriacao,
                        false,
                        false,
                        false,
                        ExcelRangeHelper.DateTimeFormat.DateTime,
                        ExcelHorizontalAlignment.Center);

                    // "Data da versão" is the proposal's own creation date, which can be later
                    // than the original date above.
                    worksheetPropostas.Cells[row, column++].Value(item.DataCriacao, false, false, false, ExcelRangeHelper.DateTimeFormat.DateTime, ExcelHorizontalAlignment.Center);

                    worksheetPropostas.Cells[row, column++].Value(item.Associado.Nome);

                    worksheetPropostas.Cells[row, column++].Value(item.Associado.ContaCorrente, false, alignmentHorizontal: ExcelHorizontalAlignment.Center);

                    worksheetPropostas.Cells[row, column++].Value(item.UnidadeDeAtendimento.Regiao.Nome);

                    worksheetPropostas.Cells[row, column++].Value(item.UnidadeDeAtendimento.Nome);

                    worksheetPropostas.Cells[row, column++].Value(item.Associado.Documento);

                    // A proposal without a technician leaves this cell empty; when one exists, its
                    // Usuario is read without a null check.
                    worksheetPropostas.Cells[row, column++].Value(item.TecnicoAgronomo?.Usuario.Nome);

                    worksheetPropostas.Cells[row, column++].Value(item.AnaliseTecnica?.DataCriacao, false, false, false, ExcelRangeHelper.DateTimeFormat.DateTime, ExcelHorizontalAlignment.Center);

                    // Sums the financed area of every registration; DefaultIfEmpty(0) makes a
                    // proposal with none show 0.
                    worksheetPropostas.Cells[row, column++].Value(item.AnalisesTecnicaMatriculas.Select(i => i.AreaFinanciada).DefaultIfEmpty(0).Sum(), false, false, false, ExcelRangeHelper.DecimalFormat.Decimal, ExcelHorizontalAlignment.Right);

                    // Max over nullable dates skips nulls: with the analysis send date null, the
                    // proposal send date on day 10 and the analysis creation on day 8, the cell
                    // shows day 10; if all three are null, it stays empty.
                    worksheetPropostas.Cells[row, column++].Value(
                        new[] { item.AnaliseTecnica?.DataEnviadoSureg, item.DataEnviadoSureg, item.AnaliseTecnica?.DataCriacao }.Max(),
                        false,
                        false,
                        false,
                        ExcelRangeHelper.DateTimeFormat.DateTime,
                        ExcelHorizontalAlignment.Center);

                    // Empty when the proposal has no AnaliseSureg yet.
                    worksheetPropostas.Cells[row, column++].Value(item.AnaliseSureg?.DataCriacao, false, false, false, ExcelRangeHelper.DateTimeFormat.DateTime, ExcelHorizontalAlignment.Center);

                    // When AnaliseSureg exists, its Colaborador and Usuario are read without null
                    // checks.
                    worksheetPropostas.Cells[row, column++].Value(item.AnaliseSureg?.Colaborador.Usuario.Nome);

                    // The Kit date fills the formalization analysis column; it is empty when there
                    // is no Kit.
                    worksheetPropostas.Cells[row, column++].Value(item.Kit?.Data, false, false, false, ExcelRangeHelper.DateTimeFormat.DateTime, ExcelHorizontalAlignment.Center);

                    // Empty when there is no AnaliseCelulaDigitacao; the four cells starting here
                    // all come from that analysis.
                    worksheetPropostas.Cells[row, column++].Value(item.AnaliseCelulaDigitacao?.NumeroCedulaSiac, false, false, false, ExcelHorizontalAlignment.Center);

                    worksheetPropostas.Cells[row, column++].Value(item.AnaliseCelulaDigitacao?.Observacao);

                    worksheetPropostas.Cells[row, column++].Value(
                        item.AnaliseCelulaDigitacao?.DataOperacaoCadastrada,
                        false,
                        false,
                        false,
                        ExcelRangeHelper.DateTimeFormat.DateTime,
                        ExcelHorizontalAlignment.Center);

                    worksheetPropostas.Cells[row, column++].Value(
                        item.AnaliseCelulaDigitacao?.DataDaAprovacaoDeCredito,
                        false,
                        false,
                        false,
                        ExcelRangeHelper.DateTimeFormat.DateTime,
                        ExcelHorizontalAlignment.Center);

                    // Both Kit and its Colaborador may be null, giving an empty cell.
                    worksheetPropostas.Cells[row, column++].Value(item.Kit?.Colaborador?.Usuario.Nome);

                    worksheetPropostas.Cells[row, column++].Value(item.TipoDeEmprestimo.Descricao);

                    // Uses the proposal's own culture first, then the culture of its subculture,
                    // and writes an empty string when neither exists.
                    worksheetPropostas.Cells[row, column++].Value((item.TipoDeCultura ?? item.TipoDeSubcultura?.TipoDeCultura)?.Descricao ?? "");

                    worksheetPropostas.Cells[row, column++].Value(item.AnaliseSureg?.GarantiasOferecidas);

                    // The BNDES and simplified renewal flags come from the loan type, not the
                    // proposal.
                    worksheetPropostas.Cells[row, column++].Value(item.TipoDeEmprestimo.Bndes, false, false, false, ExcelHorizontalAlignment.Center);

                    worksheetPropostas.Cells[row, column++].Value(item.TipoDeEmprestimo.RenovacaoSimplificada, false, false, false, ExcelHorizontalAlignment.Center);

                    worksheetPropostas.Cells[row, column++].Value(item.DataDoUltimoStatus, false, false, false, ExcelRangeHelper.DateTimeFormat.DateTime, ExcelHorizontalAlignment.Center);

                    // Empty when the proposal has not been checked out.
                    worksheetPropostas.Cells[row, column++].Value(item.DataCheckout, false, false, false, ExcelRangeHelper.DateTimeFormat.DateTime, ExcelHorizontalAlignment.Center);

                    // An empty string, not a null, when no checkout collaborator is loaded.
                    worksheetPropostas.Cells[row, column++].Value(item.ColaboradorQueEfeutouCheckout?.Usuario?.Nome ?? "");

                    // ?? binds tighter than ?:, so a missing PreAprovado counts as false and shows
                    // "Não".
                    worksheetPropostas.Cells[row, column++].Value(item.PreAprovado?.Aprovado ?? false ? "Sim" : "Não");

                    // "Sim" as soon as at least one resale is linked.
                    worksheetPropostas.Cells[row, column++].Value(item.Revendas.Any() ? "Sim" : "Não");

                    // Nenhum is replaced by NaoDefinido only so the cell shows that label; nothing
                    // is saved back.
                    if (item.Associado.TipoDeAssinatura == TipoDeAssinatura.Nenhum)
                        item.Associado.TipoDeAssinatura = TipoDeAssinatura.NaoDefinido;

                    worksheetPropostas.Cells[row, column++].Value(item.Associado.TipoDeAssinatura.DisplayName());

                    // The "Criador" column is the name of the collaborator linked to the proposal.
                    worksheetPropostas.Cells[row, column++].Value(item.Colaborador.Usuario.Nome);

                    // == true makes both a missing AnaliseSureg and a false value show "Não".
                    worksheetPropostas.Cells[row, column++].Value(item.AnaliseSureg?.OrcamentoPadrao == true ? "Sim" : "Não");

                    worksheetPropostas.Cells[row, column++].Value(item.DataDeInatividade, false, false, false, ExcelRangeHelper.DateTimeFormat.DateTime, ExcelHorizontalAlignment.Center);

                    // Nullable flag: empty when there is no AnaliseSureg.
                    worksheetPropostas.Cells[row, column++].Value(item.AnaliseSureg?.TemSeguroProagro, false, alignmentHorizontal: ExcelHorizontalAlignment.Center);

                    // Same display substitution as for the signature type, guarded because
                    // AnaliseSureg may be null.
                    if (item.AnaliseSureg != null && item.AnaliseSureg.BemPassivelDeSeguro == PassivelDeSeguro.Nenhum)
                        item.AnaliseSureg.BemPassivelDeSeguro = PassivelDeSeguro.NaoAnalisado;

                    worksheetPropostas.Cells[row, column++].Value(item.AnaliseSureg?.BemPassivelDeSeguro.DisplayName(), false, false, false, ExcelHorizontalAlignment.Center);

                    // Empty when there is no AnaliseSureg, like the other cells read from it.
                    worksheetPropostas.Cells[row, column++].Value(item.AnaliseSureg?.FoiSeguradoNoBelterel, false, false, false, ExcelHorizontalAlignment.Center);

                    // A cancelled proposal counts as similar only when associate, unit, loan type,
                    // subculture, culture and exact Valor all match; the id check keeps a
                    // cancelled proposal from listing itself. Each row scans the whole cancelled
                    // list.
                    var idsPropostasSemelhantes = propostasCanceladas.Where(q =>
                        q.Id != item.Id &&
                        q.IdAssociado == item.IdAssociado &&
                        q.IdUnidadeAtendimento == item.IdUnidadeAtendimento &&
                        q.IdTipoEmprestimo == item.IdTipoEmprestimo &&
                        q.IdTipoSubcultura == item.IdTipoSubcultura &&
                        q.IdTipoDeCultura == item.IdTipoDeCultura &&
                        q.Valor == item.Valor).Select(q => q.Id).ToList();

                    // Assigned directly instead of through the helper, so no format or alignment
                    // is applied; ids 12 and 40 give "12, 40", and no match gives an empty string.
                    worksheetPropostas.Cells[row, column++].Value = string.Join(", ", idsPropostasSemelhantes);

                    // The last column; header and row writes both end here with the same column
                    // count.
                    worksheetPropostas.Cells[row, column++].Value(item.FluxoNovo ? "Sim" : "Não", false, false, false, ExcelHorizontalAlignment.Center);
                }

                // Runs after all rows so AutoFit sizes each column by its data as well as its
                // header; column ends with the same value whether or not any rows were written.
                for (var i = 1; i <= column; i++)
                {
                    // Overrides the left alignment given to the headers when they were written.
                    var excelCellStyle = worksheetPropostas.Cells[1, i].Style;
                    excelCellStyle.Font.Bold = true;
                    excelCellStyle.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    worksheetPropostas.Column(i).AutoFit();
                }

                // Serializes the workbook to .xlsx bytes while the package is still open.
                return package.GetAsByteArray();
            }
        }
    }
}
#pragma warning restore CS8632 // Anotação de tipo anulável só deve ser usada em código dentro do contexto de anotações de 'anulável'.
