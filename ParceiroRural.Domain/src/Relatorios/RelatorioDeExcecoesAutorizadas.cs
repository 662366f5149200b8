/*
 * Builds an Excel workbook, returned as bytes, that lists associates with an authorized exception.
 * Gerar loads the requesting user and keeps only associates whose Excecao is not null. For users
 * that UsuarioHelper.EhCriador accepts, it also narrows them to that user's service units. Each
 * associate is then left-joined by ContaCorrente to its AssociadoMundoAtual record and written as
 * one row, and the header is styled once all rows are written.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MundoAtual;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios {
    internal sealed class RelatorioDeExcecoesAutorizadas : IRelatorioDeExcecoesAutorizadas {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Assigned at the start of each Gerar call and read only within that call.
        /// </summary>
        private Usuario _usuario;
        public RelatorioDeExcecoesAutorizadas(IParceiroRuralContext context) => _context = context;
        public byte[] Gerar(int idUsuario) {
            _usuario = _context.Usuarios.Find(idUsuario);
            // The query stays an IQueryable, so the unit filter and the join below are combined
            // and run only when the foreach enumerates them.
            IQueryable<Associado> associados = _context.Associados.Where(q => q.Excecao != null);
            if (UsuarioHelper.EhCriador(_usuario)) {
                List<int> idsDasUnidades = UsuarioHelper.IdsDasUnidades(_usuario);
                // Contains on the local list of unit ids filters by membership; users not accepted
                // by EhCriador get every associate with an exception.
                associados = associados.Where(q => idsDasUnidades.Contains(q.IdUnidadeAtendimento));
            }
            // GroupJoin plus DefaultIfEmpty forms a left join: an associate with no matching
            // ContaCorrente still yields a row with MundoAtual null, and one with several matches
            // yields one row per match.
            var query = associados.GroupJoin(_context.AssociadosDoMundoAtual, associado => associado.ContaCorrente, mundoAtual => mundoAtual.ContaCorrente, (associado, temp) => new { associado, temp })
                .SelectMany(q => q.temp.DefaultIfEmpty(), (q, mundoAtual) => new { MundoAtual = mundoAtual, Associado = q.associado });
            using (ExcelPackage pacote = new ExcelPackage()) {
                ExcelWorksheet planilha = pacote.Workbook.Worksheets.Add("Exceções autorizadas");
                // Row 1 holds the headers, so data rows begin at row 2.
                int linha = 1, coluna = 1;
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Conta corrente");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Associado");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Data da associação");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Capital");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Tipo de exceção");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Risco");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Parecer/condicionante");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Valor");
                foreach (var item in query) {
                    linha++;
                    coluna = 1;
                    Associado associado = item.Associado;
                    AssociadoMundoAtual mundoAtual = item.MundoAtual;
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], associado.ContaCorrente, alinhamentoHorizontal: ExcelHorizontalAlignment.Center);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], associado.Nome);
                    // The null-conditional passes null for date, capital and risk when the
                    // associate had no AssociadoMundoAtual match.
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], mundoAtual?.AssociadoDesde, dataOuDataHora: ExcelRangeHelper.DateTimeFormat.Date, alinhamentoHorizontal: ExcelHorizontalAlignment.Center, alinhamentoVertical: ExcelVerticalAlignment.Center);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], mundoAtual?.CapitalSocial, numerico: ExcelRangeHelper.DecimalFormat.Decimal, alinhamentoHorizontal: ExcelHorizontalAlignment.Right, alinhamentoVertical: ExcelVerticalAlignment.Center);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], associado.Excecao.TipoDeExcecao);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], mundoAtual?.Risco);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], associado.Excecao.Parecer);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], associado.Excecao.Valor, numerico: ExcelRangeHelper.DecimalFormat.Decimal, alinhamentoHorizontal: ExcelHorizontalAlignment.Right, alinhamentoVertical: ExcelVerticalAlignment.Center);
                }
                // The eight header writes leave coluna at 9, whether or not any data row follows,
                // so this loop styles and auto-fits columns 1 through 9.
                for (int i = 1; i <= coluna; i++) {
                    planilha.Cells[1, i].Style.Font.Bold = true;
                    planilha.Cells[1, i].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    planilha.Column(i).AutoFit();
                }
                // The bytes are taken inside the using block, before the package is disposed.
                return pacote.GetAsByteArray();
            }
        }
    }
}
