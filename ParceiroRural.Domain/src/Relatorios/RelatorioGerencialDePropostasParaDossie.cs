/*
 * Builds an Excel report of proposals in dossier and kit stages for the collaborator named in the
 * filter. Gerar loads that user, builds one filtered and ordered proposal query, then streams its
 * rows into a single worksheet and returns the workbook bytes. The user's role narrows the rows:
 * creators see their own proposals, managers see proposals from their service units, and any other
 * role is not narrowed. The header and each data row share a fixed column order, and the delay
 * column refers to other columns by number.
 */
using IronBug.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Relatorios.Enums;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;
using System;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    /// <summary>
    /// Holds only the injected context, so each call to Gerar is independent of earlier ones.
    /// </summary>
    internal sealed class RelatorioGerencialDePropostasParaDossie : IRelatorioGerencialDePropostasParaDossie
    {
        private readonly IParceiroRuralContext _context;

        public RelatorioGerencialDePropostasParaDossie(IParceiroRuralContext context)
        {
            _context = context;
        }

        public byte[] Gerar(FiltroRelatorioGerencialDePropostas filtro)
        {
            // First throws InvalidOperationException when no user has the filter's collaborator
            // id, so the report fails instead of producing an unfiltered sheet.
            var usuario = _context.Usuarios.First(q => q.Id == filtro.IdColaborador);

            // Only proposals whose status is one of these seven dossier or kit statuses are
            // reported.
            var statuses = new[] {
                StatusDaProposta.DossieFisicoRecebido,
                StatusDaProposta.DossieFisicoEnviado,
                StatusDaProposta.DossieFisicoDevolvidoParaCorrecoes,
                StatusDaProposta.KitAdicionalConcluido,
                StatusDaProposta.KitAdicionalLiberado,
                StatusDaProposta.KitConcluido,
                StatusDaProposta.KitLiberado
            };

            // AsNoTracking keeps the read-only report out of the change tracker, and the Includes
            // load the related data that every row reads.
            var query = _context.Propostas.AsNoTracking()
             .Include(q => q.Associado)
             .Include(q => q.AnaliseCelulaDigitacao)
             .Include(q => q.Kit)
             .Include(q => q.TipoDeEmprestimo)
             .Include(q => q.UnidadeDeAtendimento)

             .Where(q => statuses.Contains(q.Status));

            // TruncateTime drops the time on both sides, so a start date of the 5th keeps
            // proposals created at any hour of the 5th; both bounds are inclusive.
            if (filtro.DataInicial != null)
                query = query.Where(q => DbFunctions.TruncateTime(filtro.DataInicial) <= DbFunctions.TruncateTime(q.DataCriacao));

            if (filtro.DataFinal != null)
                query = query.Where(q => DbFunctions.TruncateTime(filtro.DataFinal) >= DbFunctions.TruncateTime(q.DataCriacao));

            // Creator is checked first, so a user for whom both role checks would be true is
            // limited to their own proposals.
            if (usuario.EhCriador())
                query = query.Where(q => q.IdColaborador == filtro.IdColaborador);
            else if (usuario.EhGerente())
            {
                // These are the service units linked to the manager; a manager with no linked
                // units matches no proposals.
                var idsUnidadeDeAtendimento = usuario.UsuariosUnidadeDeAtendimento.Select(q => q.IdUnidadeAtendimento);

                query = query.Where(q => idsUnidadeDeAtendimento.Contains(q.IdUnidadeAtendimento));
            }

            if (filtro.IdUnidadeDeAtendimento != null)
                query = query.Where(q => q.IdUnidadeAtendimento == filtro.IdUnidadeDeAtendimento);

            if (filtro.FiltroBndes != TipoDeFiltroNullBoolean.Todos)
            {
                if (filtro.FiltroBndes == TipoDeFiltroNullBoolean.Sim)
                    query = query.Where(q => q.TipoDeEmprestimo.TipoDeOperacao == TipoDeOperacao.Bndes);
                else if (filtro.FiltroBndes == TipoDeFiltroNullBoolean.Nao)
                    query = query.Where(q => q.TipoDeEmprestimo.TipoDeOperacao != TipoDeOperacao.Bndes);
            }

            // Ordered by the last status date ascending, so the proposals that have waited longest
            // come first.
            query = query.OrderBy(q => q.DataDoUltimoStatus);

            // Read once so every row shows the same current date.
            var dataAtual = DateTime.Now;

            using (var excel = new ExcelPackage())
            {
                var worksheet = excel.Workbook.Worksheets.Add("Propostas");

                // The header row is row 1, and coluna is incremented after each write, so the
                // headers fill columns 1 to 14.
                int linha = 1, coluna = 1;

                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Código");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Dias atraso");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Status");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Valor");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Associado");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Conta corrente do associado");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Regional");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Agência");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Data formalização");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Número da cédula SIAC");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Linha de crédito");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "BNDES");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Data do último status");
                ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], "Data atual");

                // The database query runs here, while the loop enumerates it.
                foreach (var proposta in query)
                {
                    linha++;
                    coluna = 1;

                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.Id);
                    // Uses the same row's column 14 (Data atual) and column 9 (Data formalização),
                    // so reordering or inserting columns must update these numbers.
                    ExcelRangeHelper.Subtraction(worksheet.Cells[linha, coluna++], linha, 14, linha, 9);
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.Status.DisplayName());
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.Valor);
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.Associado.Nome);
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.Associado.ContaCorrente, alignment: ExcelHorizontalAlignment.Center);
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.UnidadeDeAtendimento.Regiao.Nome);
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.UnidadeDeAtendimento.Nome);
                    // Kit can be null, which leaves the formalization date blank for that row.
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.Kit?.Data, dateFormat: ExcelRangeHelper.DateTimeFormat.DateTime, alignment: ExcelHorizontalAlignment.Center);
                    // With no digitization analysis the SIAC number cell is left empty.
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.AnaliseCelulaDigitacao?.NumeroCedulaSiac, alignment: ExcelHorizontalAlignment.Center);
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.TipoDeEmprestimo.Descricao);
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.TipoDeEmprestimo.Bndes ? "Sim" : "Não", alignment: ExcelHorizontalAlignment.Center);
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], proposta.DataDoUltimoStatus, dateFormat: ExcelRangeHelper.DateTimeFormat.DateTime, alignment: ExcelHorizontalAlignment.Center);
                    // Shown as a date only, while the last status date keeps its time.
                    ExcelRangeHelper.Value(worksheet.Cells[linha, coluna++], dataAtual, dateFormat: ExcelRangeHelper.DateTimeFormat.Date, alignment: ExcelHorizontalAlignment.Center);
                }

                // After writing, coluna is one past the last column (15), so header cells 1
                // through 15 are bolded and centered.
                for (int i = 1; i <= coluna; i++)
                {
                    var style = worksheet.Cells[1, i].Style;

                    style.Font.Bold = true;
                    style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                }

                // Holds 13 widths for columns 1 to 13, so column 14 keeps the default width.
                var larguras = new float[] { 10, 46, 10, 15, 20, 20, 25, 10, 15, 25, 30, 30, 25 };

                for (int i = 1; i <= larguras.Length; i++)
                {
                    worksheet.Column(i).Width = larguras[i - 1];
                }

                // The bytes are taken before the using block disposes the package.
                return excel.GetAsByteArray();
            }
        }
    }
}
