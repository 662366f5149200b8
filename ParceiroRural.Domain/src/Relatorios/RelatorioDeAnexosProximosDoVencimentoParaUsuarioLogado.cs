/*
 * Builds an Excel workbook, returned as bytes, that lists attachments whose due date falls in a
 * configured number of days ending today, for proposals linked to a given user. Gerar loads the
 * user into a field, then Filtrar reads that field and collects the user's proposals, by role,
 * into a dictionary of proposal to qualifying attachments. Gerar then walks that dictionary to
 * write one row per attachment. The user and dictionary fields are overwritten on each Gerar call,
 * and Filtrar depends on _usuario being set first.
 */
using IronBug.Helpers;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeAnexosProximosDoVencimentoParaUsuarioLogado : IRelatorioDeAnexosProximosDoVencimentoParaUsuarioLogado
    {
        readonly IParceiroRuralContext _context;
        /// <summary>
        /// Exclusive lower bound of the due-date window: today minus the configured number of days.
        /// </summary>
        readonly DateTime _dataDeComparacaoComVencimento;
        readonly DateTime _dataDeHoje;
        Usuario _usuario;
        Dictionary<Proposta, IEnumerable<Anexo>> _anexosAgrupadoPorProposta;

        public RelatorioDeAnexosProximosDoVencimentoParaUsuarioLogado(IParceiroRuralContext context, IConfiguracoes configuracoes)
        {
            _context = context;
            var quantidadeDeDias = configuracoes.QuantidadeDeDiasParaAlertarSobreVencimentoDosAnexos;
            // Both dates are taken once here, so every Gerar call on the same instance compares
            // against the moment of construction.
            _dataDeHoje = DateTime.Now;
            _dataDeComparacaoComVencimento = _dataDeHoje.AddDays(-quantidadeDeDias);
        }

        public byte[] Gerar(int idUsuario)
        {
            _usuario = _context.Usuarios.Find(idUsuario);
            Filtrar();
            using (var excelPackage = new OfficeOpenXml.ExcelPackage())
            {
                var worksheet = excelPackage.Workbook.Worksheets.Add("Anexos próximos do vencimento");
                // Row 1 holds the seven headers, and data rows start at row 2.
                var rowIdx = 1;
                var columnIdx = 1;
                ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], "Nº Proposta", hAlign: ExcelHorizontalAlignment.Left);
                ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], "Status", hAlign: ExcelHorizontalAlignment.Left);
                ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], "Associado", hAlign: ExcelHorizontalAlignment.Left);
                ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], "Conta corrente", hAlign: ExcelHorizontalAlignment.Left);
                ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], "Tipo do anexo", hAlign: ExcelHorizontalAlignment.Left);
                ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], "Anexo", hAlign: ExcelHorizontalAlignment.Left);
                ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], "Vencimento", hAlign: ExcelHorizontalAlignment.Left);

                foreach (var item in _anexosAgrupadoPorProposta)
                {
                    var proposta = item.Key;
                    // Only attachments with a due date produce a row. The sequence from Filtrar is
                    // a deferred filter, so it is evaluated again here.
                    foreach (var anexo in item.Value.Where(q => q.DataVencimento.HasValue))
                    {
                        rowIdx++;
                        columnIdx = 1;
                        ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], proposta.Id, hAlign: ExcelHorizontalAlignment.Right, vAlign: ExcelVerticalAlignment.Center);
                        ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], proposta.StatusPropostaDescricao(_usuario), hAlign: ExcelHorizontalAlignment.Left);
                        ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], proposta.Associado.Nome, hAlign: ExcelHorizontalAlignment.Left);
                        ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], proposta.Associado.ContaCorrente, hAlign: ExcelHorizontalAlignment.Center);
                        ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], anexo.AnexoNecessario.Descricao, hAlign: ExcelHorizontalAlignment.Left);
                        ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], anexo.NomeArquivo, hAlign: ExcelHorizontalAlignment.Left);
                        ExcelRangeHelper.Value(worksheet.Cells[rowIdx, columnIdx++], anexo.DataVencimento, format: ExcelRangeHelper.DateTimeFormat.Date, hAlign: ExcelHorizontalAlignment.Center, vAlign: ExcelVerticalAlignment.Center);
                    }
                }

                // Makes the header cells in row 1 bold and centered, replacing the left alignment
                // set above, and auto-fits the width of each column.
                for (int i = 1; i <= columnIdx; i++)
                {
                    var columnStyle = worksheet.Cells[1, i].Style;
                    columnStyle.Font.Bold = true;
                    columnStyle.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    worksheet.Column(i).AutoFit();
                }

                return excelPackage.GetAsByteArray();
            }
        }

        void Filtrar()
        {
            var propostas = _context.Propostas;
            var retorno = new Dictionary<Proposta, IEnumerable<Anexo>>();
            // A user can match both role branches, in which case both sets of proposals are merged
            // into one dictionary.
            if (_usuario.EhColaborador())
            {
                var emEdicao = Propostas.Enums.StatusDaPropostaAgrupado.Edicao;
                var meuUsuario = _usuario.Colaborador;
                // Selects the collaborator's own proposals whose status is in the Edicao group.
                // The attachment filter uses a Func, so it runs in memory on each proposal's
                // loaded attachments and not in the query.
                var dados = propostas.Where(q => q.IdColaborador == meuUsuario.IdUsuario && emEdicao.Contains(q.Status))
                    .ToDictionary(
                        proposta => proposta,
                        proposta => proposta.PropostaAnexos.Select(a => a.Anexo).Where(PredicateAnexosVencidos()));
                retorno.AddRange(dados);
            }

            if (_usuario.EhTecnico())
            {
                var emAnaliseTecnica = Propostas.Enums.StatusDaPropostaAgrupado.AnaliseTecnica;
                var meuUsuario = _usuario.TecnicoAgronomo;
                // Selects the technician's proposals whose status is in the AnaliseTecnica group.
                // The check that the analysis is not null is needed because the attachments are
                // read from that analysis.
                var dados = propostas.Where(q => q.IdTecnicoAgronomo == meuUsuario.IdUsuario && emAnaliseTecnica.Contains(q.Status) && q.AnaliseTecnica != null)
                    .ToDictionary(
                        proposta => proposta,
                        proposta => proposta.AnaliseTecnica.AnalisesTecnicaAnexo.Select(q => q.Anexo).Where(PredicateAnexosVencidos()));
                retorno.AddRange(dados);
            }

            // Drops proposals with no attachment in the window. If nothing remains, the workbook
            // has only the header row.
            _anexosAgrupadoPorProposta = retorno.Where(q => q.Value.Any()).ToDictionary(q => q.Key, q => q.Value);
        }

        Func<Anexo, bool> PredicateAnexosVencidos()
        {
            // Compares calendar dates only, in the range (today − N, today]. For example, with
            // today on day 100 and N set to 30, due dates from day 71 through day 100 pass, while
            // day 70 and day 101 do not.
            return (q) => q.DataVencimento.HasValue
                && q.DataVencimento.Value.Date > _dataDeComparacaoComVencimento.Date
                && q.DataVencimento.Value.Date <= _dataDeHoje.Date;
        }
    }
}
